/*
 * Keeps one shared scale factor that is derived from the screen size. SetScaling records the
 * width, height and density. It then picks a factor from the width band, divides that factor by
 * the density and raises ChangeWidth with the result. Until the first call, the factor stays 1 and
 * the sizes stay 0.
 */
using System;


using Microsoft.Maui.Devices;

namespace RouletteMysteryMaze.Models;
public class Scaling
{
    /// <summary>
    /// Created once, when the type is first used, and Instance always returns this same object.
    /// </summary>
    private static readonly Scaling _instance = new();
    /// <summary>
    /// Subscribers receive the density-adjusted scale factor, not the raw width.
    /// </summary>
    public event EventHandler<double> ChangeWidth = (b, d) => { };
    private Scaling()
    {
        ScalingValue = 1;
    }
    public static Scaling Instance
    {
        get
        {
            return _instance;
        }
    }

    public double Width { get; private set; }
    public double Height{ get; private set; }
    public double Density{ get; private set; }
    public double ScalingValue { get; private set; }

    public void SetScaling(double width, double height, double density)
    {
        Width = width;
        Height = height;
        Density = density;

        // Both branches use the same width bands, so tablets and other devices get equal factors.
        if (DeviceInfo.Current.Idiom == DeviceIdiom.Tablet)
        {
            // The comparisons are strict, so a width of exactly 1600 falls into the 1.8 band.
            if (width > 1600)
            {
                ScalingValue = 2.25;
            }
            else if (width > 1280)
            {
                ScalingValue = 1.8;
            }
            else if (width > 960)
            {
                ScalingValue = 1.6;
            }
            else if (width > 800)
            {
                ScalingValue = 1.4;
            }
            else if (width > 500)
            {
                ScalingValue = 1.2;
            }
            else
            {
                ScalingValue = 1.1;
            }
        }
        else
        {
            if (width > 1600)
            {
                ScalingValue = 2.25;
            }
            else if (width > 1280)
            {
                ScalingValue = 1.8;
            }
            else if (width > 960)
            {
                ScalingValue = 1.6;
            }
            else if (width > 800)
            {
                ScalingValue = 1.4;
            }
            else if (width > 500)
            {
                ScalingValue = 1.2;
            }
            else
            {
                ScalingValue = 1.1;
            }
        }
        // For example, a width of 1000 at density 2 selects 1.6, and 1.6 / 2 = 0.8 is stored and
        // passed to subscribers.
        ScalingValue /= density;
        ChangeWidth?.Invoke(this, ScalingValue);
    }
}
