/*
 * Measures the space a string takes when WPF draws it in a given font family and size. The shorter
 * overloads fall through to the full one with normal weight and stretch.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace ZenroZa.Shared.Classes
{
    public class MeasureTextHelper
    {
        public static double MeasureText(string text, string typeface, double emSize)
        {
            return MeasureTextSize(text, typeface, emSize).Width;
        }

        public static Size MeasureTextSize(string text, string typeface, double emSize)
        {
            return MeasureTextSize(text, typeface, emSize, FontWeights.Normal, FontStretches.Normal);
        }

        public static Size MeasureTextSize(string text, string typeface, double emSize, FontWeight fontWeight, FontStretch fontStretch)
        {
            // Culture is fixed to en-us and flow to left-to-right, and the brush has no effect on
            // the measured size.
            var ft = new FormattedText(
                text,
                CultureInfo.GetCultureInfo("en-us"),
                FlowDirection.LeftToRight,
                new Typeface(typeface),
                emSize,
                Brushes.Black);

            // set our styling
            ft.SetFontWeight(fontWeight);
            ft.SetFontStretch(fontStretch);

            // Trailing spaces count towards the width, so "ab " measures wider than "ab".
            return new Size(ft.WidthIncludingTrailingWhitespace, ft.Height);
        }
    }
}
