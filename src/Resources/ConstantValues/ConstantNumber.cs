/*
 * Turns fixed layout sizes into scaled values: each property multiplies its base number by
 * Scaling.Instance.ScalingValue and returns a double. Nothing is cached, so every read uses the
 * current scaling value, and a change to it shows up in the next read. The only shared mutable
 * state here is the ProgressBar field.
 */
using RouletteMysteryMaze.Models;

namespace RouletteMysteryMaze.Resources.ConstantValues;

/// <summary>
/// Lookup point for scaled sizes. Only the listed base numbers exist, so a new size needs another
/// property written in the same pattern.
/// </summary>
public static class ConstantNumber
{
    /// <summary>
    /// Expression-bodied, so the multiplication runs on every access. For example, with
    /// ScalingValue 1.5, Width1 returns 1.5.
    /// </summary>
    public static double Width1 => 1 * Scaling.Instance.ScalingValue;

    public static double Width2 => 2 * Scaling.Instance.ScalingValue;

    public static double Width3 => 3 * Scaling.Instance.ScalingValue;

    public static double Width4 => 4 * Scaling.Instance.ScalingValue;

    public static double Width5 => 5 * Scaling.Instance.ScalingValue;

    public static double Width6 => 6 * Scaling.Instance.ScalingValue;

    public static double Width7 => 7 * Scaling.Instance.ScalingValue;

    public static double Width8 => 8 * Scaling.Instance.ScalingValue;

    /// <summary>
    /// The integer literal is converted to double before it is multiplied, so the result is not
    /// rounded. For example, with ScalingValue 0.75, Width10 gives 7.5 rather than 7 or 8.
    /// </summary>
    public static double Width10 => 10 * Scaling.Instance.ScalingValue;

    public static double Width12 => 12 * Scaling.Instance.ScalingValue;

    public static double Width14 => 14 * Scaling.Instance.ScalingValue;

    public static double Width15 => 15 * Scaling.Instance.ScalingValue;

    public static double Width16 => 16 * Scaling.Instance.ScalingValue;

    public static double Width17 => 17 * Scaling.Instance.ScalingValue;

    public static double Width18 => 18 * Scaling.Instance.ScalingValue;

    public static double Width20 => 20 * Scaling.Instance.ScalingValue;

    public static double Width22 => 22 * Scaling.Instance.ScalingValue;

    public static double Width24 => 24 * Scaling.Instance.ScalingValue;

    public static double Width25 => 25 * Scaling.Instance.ScalingValue;

    public static double Width26 => 26 * Scaling.Instance.ScalingValue;

    public static double Width28 => 28 * Scaling.Instance.ScalingValue;

    public static double Width30 => 30 * Scaling.Instance.ScalingValue;

    public static double Width32 => 32 * Scaling.Instance.ScalingValue;

    public static double Width34 => 34 * Scaling.Instance.ScalingValue;

    public static double Width36 => 36 * Scaling.Instance.ScalingValue;

    public static double Width38 => 38 * Scaling.Instance.ScalingValue;

    public static double Width40 => 40 * Scaling.Instance.ScalingValue;

    /// <summary>
    /// The base numbers are not evenly spaced, so the set of sizes has gaps. For example, there is
    /// no Width42 between Width40 and Width45.
    /// </summary>
    public static double Width45 => 45 * Scaling.Instance.ScalingValue;

    public static double Width50 => 50 * Scaling.Instance.ScalingValue;

    public static double Width56 => 56 * Scaling.Instance.ScalingValue;

    public static double Width60 => 60 * Scaling.Instance.ScalingValue;

    public static double Width61 => 61 * Scaling.Instance.ScalingValue;

    public static double Width62 => 62 * Scaling.Instance.ScalingValue;

    public static double Width68 => 68 * Scaling.Instance.ScalingValue;

    public static double Width70 => 70 * Scaling.Instance.ScalingValue;

    public static double Width80 => 80 * Scaling.Instance.ScalingValue;

    public static double Width85 => 85 * Scaling.Instance.ScalingValue;

    public static double Width90 => 90 * Scaling.Instance.ScalingValue;

    /// <summary>
    /// Scaling is linear, so ratios between sizes hold at any scale. For example, Width100 is
    /// always twice Width50, whether ScalingValue is 1 (100 vs 50) or 2 (200 vs 100).
    /// </summary>
    public static double Width100 => 100 * Scaling.Instance.ScalingValue;

    public static double Width120 => 120 * Scaling.Instance.ScalingValue;

    public static double Width140 => 140 * Scaling.Instance.ScalingValue;

    public static double Width150 => 150 * Scaling.Instance.ScalingValue;

    public static double Width152 => 152 * Scaling.Instance.ScalingValue;

    public static double Width154 => 154 * Scaling.Instance.ScalingValue;

    public static double Width156 => 156 * Scaling.Instance.ScalingValue;

    public static double Width160 => 160 * Scaling.Instance.ScalingValue;

    public static double Width170 => 170 * Scaling.Instance.ScalingValue;

    public static double Width180 => 180 * Scaling.Instance.ScalingValue;

    public static double Width190 => 190 * Scaling.Instance.ScalingValue;

    public static double Width200 => 200 * Scaling.Instance.ScalingValue;

    public static double Width220 => 220 * Scaling.Instance.ScalingValue;

    public static double Width230 => 230 * Scaling.Instance.ScalingValue;

    public static double Width235 => 235 * Scaling.Instance.ScalingValue;

    public static double Width240 => 240 * Scaling.Instance.ScalingValue;

    public static double Width250 => 250 * Scaling.Instance.ScalingValue;

    public static double Width260 => 260 * Scaling.Instance.ScalingValue;

    public static double Width280 => 280 * Scaling.Instance.ScalingValue;

    public static double Width300 => 300 * Scaling.Instance.ScalingValue;

    public static double Width320 => 320 * Scaling.Instance.ScalingValue;

    public static double Width340 => 340 * Scaling.Instance.ScalingValue;

    /// <summary>
    /// A scaling value of zero makes every width zero, and a negative value makes every width
    /// negative. Nothing here clamps the result.
    /// </summary>
    public static double Width374 => 374 * Scaling.Instance.ScalingValue;

    public static double Width400 => 400 * Scaling.Instance.ScalingValue;

    public static double Width480 => 480 * Scaling.Instance.ScalingValue;

    /// <summary>
    /// Unlike the widths, this is a plain mutable static int. It is not scaled, starts at 0, and
    /// keeps whatever value was last assigned to it.
    /// </summary>
    public static int ProgressBar;
}
