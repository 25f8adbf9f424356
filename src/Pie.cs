/*
 * Draws a ring gauge. Value is a fraction from 0 to 1, shown as a filled sector of a disc with a
 * percentage label in the middle. Each dependency property is registered with AffectsRender, so
 * changing any of them redraws the control. OnRender paints in layers: the background disc, then
 * the foreground sector or a full disc, then a hole at 70% of the radius, then the rounded
 * percentage. Only the label is drawn under a 90° rotation about the centre.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Program01
{
    /**
     * Wskaznik kolowy: Value (0..1) jako wypelniona czesc kola
     */
    public class Pie : UserControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(Pie), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty BgBrushProperty = DependencyProperty.Register("BgBrush", typeof(Brush), typeof(Pie), new FrameworkPropertyMetadata(Brushes.LightGray, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty FgBrushProperty = DependencyProperty.Register("FgBrush", typeof(Brush), typeof(Pie), new FrameworkPropertyMetadata(Brushes.Red, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty FontBrushProperty = DependencyProperty.Register("FontBrush", typeof(Brush), typeof(Pie), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty HoleBrushProperty = DependencyProperty.Register("HoleBrush", typeof(Brush), typeof(Pie), new FrameworkPropertyMetadata(Brushes.White, FrameworkPropertyMetadataOptions.AffectsRender));

        public double Value { get { return (double)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public Brush BgBrush { get { return (Brush)GetValue(BgBrushProperty); } set { SetValue(BgBrushProperty, value); } }
        public Brush FgBrush { get { return (Brush)GetValue(FgBrushProperty); } set { SetValue(FgBrushProperty, value); } }
        public Brush FontBrush { get { return (Brush)GetValue(FontBrushProperty); } set { SetValue(FontBrushProperty, value); } }
        public Brush HoleBrush { get { return (Brush)GetValue(HoleBrushProperty); } set { SetValue(HoleBrushProperty, value); } }

        protected override void OnRender(DrawingContext dc)
        {
            // The radius comes from the smaller side, so the disc fits a non-square control.
            // Before layout both sizes are zero, and nothing is drawn.
            double r = Math.Min(ActualWidth, ActualHeight) / 2;
            if (r <= 0) return;
            Point srodek = new Point(ActualWidth / 2, ActualHeight / 2);
            // Negative values count by magnitude and the result is clamped: -0.25 becomes 0.25,
            // 1.7 becomes 1.
            double udzial = Math.Max(0, Math.Min(1, Math.Abs(Value)));
            dc.DrawEllipse(BgBrush, null, srodek, r, r);
            // A full share is drawn as an ellipse because an arc whose start and end coincide
            // draws nothing.
            if (udzial >= 1)
            {
                dc.DrawEllipse(FgBrush, null, srodek, r, r);
            }
            else if (udzial > 0)
            {
                // The sector starts at the 3 o'clock point. Y grows downward in WPF, so a growing
                // angle moves clockwise: 0.25 gives π/2 and ends at the bottom point (cx, cy + r).
                double kat = udzial * 2 * Math.PI;
                Point koniec = new Point(srodek.X + r * Math.Cos(kat), srodek.Y + r * Math.Sin(kat));
                StreamGeometry wycinek = new StreamGeometry();
                using (StreamGeometryContext ctx = wycinek.Open())
                {
                    ctx.BeginFigure(srodek, true, true);
                    ctx.LineTo(new Point(srodek.X + r, srodek.Y), false, false);
                    // The large-arc flag is needed once the sector passes half the circle.
                    // Otherwise 0.75 would draw the short way round.
                    ctx.ArcTo(koniec, new Size(r, r), 0, udzial > 0.5, SweepDirection.Clockwise, false, false);
                }
                dc.DrawGeometry(FgBrush, null, wycinek);
            }
            dc.DrawEllipse(HoleBrush, null, srodek, r * 0.7, r * 0.7);
            // The font size scales with the radius (r/3). The share is rounded to whole percent,
            // so 0.456 shows "46%".
            FormattedText tekst = new FormattedText(Math.Round(udzial * 100) + "%", CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Arial"), r / 3, FontBrush, VisualTreeHelper.GetDpi(this).PixelsPerDip);
            dc.PushTransform(new RotateTransform(90, srodek.X, srodek.Y));
            dc.DrawText(tekst, new Point(srodek.X - tekst.Width / 2, srodek.Y - tekst.Height / 2));
            // Pop removes the rotation, so later drawing into this context is not rotated.
            dc.Pop();
        }
    }
}
