/*
 * Supplies ready-made layout values for views built in code: item layouts for three puzzle sizes,
 * the column and row sets for a loading page grid, two offset points and a long list of margins.
 * Each member is an expression-bodied property, so every read builds a new object and two reads
 * never return the same instance. Changing a returned value therefore cannot affect later readers.
 * Sizes come from ConstantNumber fields rather than literals, so changing one of those fields
 * moves every margin that reads it.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace RouletteMysteryMaze.Resources.ConstantValues;

public static class ConstantObject
{
    /// <summary>
    /// A span of 3 with vertical orientation lays items out in rows of three that grow downward.
    /// Ten items fill three full rows plus a fourth row holding one item. Medium and Hard follow
    /// the same rule with 4 and 5 items per row.
    /// </summary>
    public static IItemsLayout EasyPuzzleIL => new GridItemsLayout(3, ItemsLayoutOrientation.Vertical);
    public static IItemsLayout MediumPuzzleIL => new GridItemsLayout(4, ItemsLayoutOrientation.Vertical);
    public static IItemsLayout HardPuzzleIL => new GridItemsLayout(5, ItemsLayoutOrientation.Vertical);

    /// <summary>
    /// Builds fourteen columns: a star column on each side with twelve fixed ConstantNumber.Width45
    /// columns between them. The two star columns split the leftover width equally, so the fixed
    /// block stays horizontally centered. If the fixed columns already fill the width, both star
    /// columns get zero.
    /// </summary>
    public static ColumnDefinitionCollection ColumnDefinitionsLoadingPage => new ColumnDefinitionCollection
    {
        new ColumnDefinition(GridLength.Star),

        new ColumnDefinition(ConstantNumber.Width45),
        new ColumnDefinition(ConstantNumber.Width45),
        new ColumnDefinition(ConstantNumber.Width45),
        new ColumnDefinition(ConstantNumber.Width45),
        new ColumnDefinition(ConstantNumber.Width45),
        new ColumnDefinition(ConstantNumber.Width45),
        new ColumnDefinition(ConstantNumber.Width45),
        new ColumnDefinition(ConstantNumber.Width45),
        new ColumnDefinition(ConstantNumber.Width45),
        new ColumnDefinition(ConstantNumber.Width45),
        new ColumnDefinition(ConstantNumber.Width45),
        new ColumnDefinition(ConstantNumber.Width45),

        new ColumnDefinition(GridLength.Star)
    };
    /// <summary>
    /// Builds four rows with two fixed rows in the middle. The top and bottom star rows split the
    /// leftover height 3 to 2. With 500 units left over, the top row gets 300 and the bottom row
    /// 200, so the fixed rows sit lower than center.
    /// </summary>
    public static RowDefinitionCollection RowDefinitionsLoadingPage => new RowDefinitionCollection
    {
        new RowDefinition(new GridLength(3, GridUnitType.Star)),

        new RowDefinition(ConstantNumber.Width90),
        new RowDefinition(ConstantNumber.Width62),

        new RowDefinition(new GridLength(2, GridUnitType.Star))
    };
    /// <summary>
    /// Each coordinate of Point__3__3 is the negation of the matching coordinate in Point_3_3. In
    /// the name, doubled underscores mark the negative values.
    /// </summary>
    public static Point Point_3_3 => new Point(3, 3);
    public static Point Point__3__3 => new Point(-3, -3);
    /// <summary>
    /// Four-number names list left, top, right and bottom in Thickness constructor order, and each
    /// nonzero number names the ConstantNumber field used. For example, Margin_0_1_0_0 sets only
    /// the top, to ConstantNumber.Width1.
    /// </summary>
    public static Thickness Margin_0_1_0_0 => new Thickness(0, ConstantNumber.Width1, 0, 0);
    public static Thickness Margin_0_4_0_0 => new Thickness(0, ConstantNumber.Width4, 0, 0);
    public static Thickness Margin_0_10_0_0 => new Thickness(0, ConstantNumber.Width10, 0, 0);
    public static Thickness Margin_0_100_0_0 => new Thickness(0, ConstantNumber.Width100, 0, 0);
    public static Thickness Margin_0_0_0_60 => new Thickness(0, 0, 0, ConstantNumber.Width60);
    public static Thickness Margin_0_0_0_50 => new Thickness(0, 0, 0, ConstantNumber.Width50);
    public static Thickness Margin_0_0_0_20 => new Thickness(0, 0, 0, ConstantNumber.Width20);
    public static Thickness Margin_0_0_0_10 => new Thickness(0, 0, 0, ConstantNumber.Width10);
    public static Thickness Margin_0_20_0_0 => new Thickness(0, ConstantNumber.Width20, 0, 0);
    public static Thickness Margin_0_30_0_0 => new Thickness(0, ConstantNumber.Width30, 0, 0);
    public static Thickness Margin_0_30_5_0 => new Thickness(0, ConstantNumber.Width30, ConstantNumber.Width5, 0);
    public static Thickness Margin_0_30_15_0 => new Thickness(0, ConstantNumber.Width30, ConstantNumber.Width15, 0);
    /// <summary>
    /// Two-number names use the two-argument Thickness: the first value goes to both left and
    /// right, and the second to both top and bottom. Margin_0_3 therefore puts Width3 above and
    /// below and nothing at the sides.
    /// </summary>
    public static Thickness Margin_0_3 => new Thickness(0, ConstantNumber.Width3);
    public static Thickness Margin_3_0 => new Thickness(ConstantNumber.Width3, 0);
    public static Thickness Margin_0_6 => new Thickness(0, ConstantNumber.Width6);
    public static Thickness Margin_6_0 => new Thickness(ConstantNumber.Width6, 0);
    /// <summary>
    /// In four-number margins the sides can differ. Here left and right share Width6, the bottom
    /// gets Width15 and the top stays zero.
    /// </summary>
    public static Thickness Margin_6_0_6_15 => new Thickness(ConstantNumber.Width6, 0, ConstantNumber.Width6, ConstantNumber.Width15);
    public static Thickness Margin_50_15_50_0 => new Thickness(ConstantNumber.Width50, ConstantNumber.Width15, ConstantNumber.Width50, 0);
    public static Thickness Margin_0_10 => new Thickness(0, ConstantNumber.Width10);
    public static Thickness Margin_0_20 => new Thickness(0, ConstantNumber.Width20);
    public static Thickness Margin_0_0_0_12 => new Thickness(0, 0, 0, ConstantNumber.Width12);
    public static Thickness Margin_0_0_0_18 => new Thickness(0, 0, 0, ConstantNumber.Width18);
    public static Thickness Margin_6_6_0_0 => new Thickness(ConstantNumber.Width6, ConstantNumber.Width6, 0, 0);
    public static Thickness Margin_0_0_12_0 => new Thickness(0, 0, ConstantNumber.Width12, 0);
    public static Thickness Margin_0_0_18_0 => new Thickness(0, 0, ConstantNumber.Width18, 0);
    public static Thickness Margin_0_0_30_0 => new Thickness(0, 0, ConstantNumber.Width30, 0);
    public static Thickness Margin_0_6_6_0 => new Thickness(0, ConstantNumber.Width6, ConstantNumber.Width6, 0);
    public static Thickness Margin_6_0_6_0 => new Thickness(ConstantNumber.Width6, 0, ConstantNumber.Width6, 0);
    public static Thickness Margin_10_0_0_0 => new Thickness(ConstantNumber.Width10, 0, 0, 0);
    public static Thickness Margin_6_6_6_0 => new Thickness(ConstantNumber.Width6, ConstantNumber.Width6, ConstantNumber.Width6, 0);
    public static Thickness Margin_0_6_0_0 => new Thickness(0, ConstantNumber.Width6, 0, 0);
    public static Thickness Margin_0_30 => new Thickness(0, ConstantNumber.Width30);
    public static Thickness Margin_0_150 => new Thickness(0, ConstantNumber.Width150);
    /// <summary>
    /// A vertical value such as Width120 applies to both top and bottom, so the element takes twice
    /// that amount of height. The same holds for Margin_0_150, Margin_10_150 and Margin_10_160.
    /// </summary>
    public static Thickness Margin_10_120 => new Thickness(ConstantNumber.Width10, ConstantNumber.Width120);
    public static Thickness Margin_90_0_90_0 => new Thickness(ConstantNumber.Width90, 0, ConstantNumber.Width90, 0);
    public static Thickness Margin_90_30_90_0 => new Thickness(ConstantNumber.Width90, ConstantNumber.Width30, ConstantNumber.Width90, 0);
    public static Thickness Margin_10_150 => new Thickness(ConstantNumber.Width10, ConstantNumber.Width150);
    public static Thickness Margin_10_160 => new Thickness(ConstantNumber.Width10, ConstantNumber.Width160);
    public static Thickness Margin_20_0 => new Thickness(ConstantNumber.Width20, 0);
    public static Thickness Margin_30_0 => new Thickness(ConstantNumber.Width30, 0);
    public static Thickness Margin_50_0 => new Thickness(ConstantNumber.Width50, 0);
    public static Thickness Margin_50_70 => new Thickness(ConstantNumber.Width50, ConstantNumber.Width70);
    public static Thickness Margin_50_140 => new Thickness(ConstantNumber.Width50, ConstantNumber.Width140);
    public static Thickness Margin_50_260 => new Thickness(ConstantNumber.Width50, ConstantNumber.Width260);
    public static Thickness Margin_22_0 => new Thickness(ConstantNumber.Width22, 0);
    public static Thickness Margin_10_0 => new Thickness(ConstantNumber.Width10, 0);
    public static Thickness Margin_15_0 => new Thickness(ConstantNumber.Width15, 0);
    /// <summary>
    /// A single-argument Thickness applies its value to all four sides.
    /// </summary>
    public static Thickness Margin_10 => new Thickness(ConstantNumber.Width10);
    public static Thickness Margin_18 => new Thickness(ConstantNumber.Width18);
    public static Thickness Margin_20 => new Thickness(ConstantNumber.Width20);
    /// <summary>
    /// From here through Margin_30_0_20_36, every margin puts Width20 on the right side while the
    /// left, top and bottom vary. Changing Width20 shifts all of them together, along with any
    /// other margin that reads it.
    /// </summary>
    public static Thickness Margin_30_30_20_0 => new Thickness(ConstantNumber.Width30, ConstantNumber.Width30, ConstantNumber.Width20, 0);
    public static Thickness Margin_30_50_20_0 => new Thickness(ConstantNumber.Width30, ConstantNumber.Width50, ConstantNumber.Width20, 0);
    public static Thickness Margin_20_20_20_0 => new Thickness(ConstantNumber.Width20, ConstantNumber.Width20, ConstantNumber.Width20, 0);
    public static Thickness Margin_20_0_20_30 => new Thickness(ConstantNumber.Width20, 0, ConstantNumber.Width20, ConstantNumber.Width30);
    public static Thickness Margin_30_34_20_0 => new Thickness(ConstantNumber.Width30, ConstantNumber.Width34, ConstantNumber.Width20, 0);
    public static Thickness Margin_20_28_20_0 => new Thickness(ConstantNumber.Width20, ConstantNumber.Width28, ConstantNumber.Width20, 0);
    public static Thickness Margin_20_0_20_38 => new Thickness(ConstantNumber.Width20, 0, ConstantNumber.Width20, ConstantNumber.Width38);
    public static Thickness Margin_30_0_20_0 => new Thickness(ConstantNumber.Width30, 0, ConstantNumber.Width20, 0);
    public static Thickness Margin_30_0_20_30 => new Thickness(ConstantNumber.Width30, 0, ConstantNumber.Width20, ConstantNumber.Width30);
    public static Thickness Margin_30_0_20_36 => new Thickness(ConstantNumber.Width30, 0, ConstantNumber.Width20, ConstantNumber.Width36);
    public static Thickness Margin_22 => new Thickness(ConstantNumber.Width22);
    public static Thickness Margin_24 => new Thickness(ConstantNumber.Width24);
    public static Thickness Margin_26 => new Thickness(ConstantNumber.Width26);
    public static Thickness Margin_30 => new Thickness(ConstantNumber.Width30);
    public static Thickness Margin_32 => new Thickness(ConstantNumber.Width32);
    public static Thickness Margin_40 => new Thickness(ConstantNumber.Width40);
    /// <summary>
    /// Gives the same value as Margin_10 under a separate name, so changing one of the two lines
    /// leaves the other unchanged.
    /// </summary>
    public static Thickness Padding_10 => new Thickness(ConstantNumber.Width10);
}
