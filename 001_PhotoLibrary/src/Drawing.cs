/*
 * Produces new images that frame a source image. One adds a solid border and padding around it.
 * The other enlarges the canvas to the right and bottom and paints a soft drop shadow there. The
 * shadow is built from five tiles made by the nested helper, which paints a linear fade for
 * straight edges or a radial fade for corners, using two blend curves built once in its static
 * constructor. Each tile is drawn onto the canvas and then disposed; the source image is not
 * modified and the caller owns the returned image.
 */
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoLibrary
{
    public class Drawing
    {
        /// <summary>
        /// Grows the canvas by border plus padding on every side, paints it in layers from the
        /// outside in, and draws the source at its original size. For a 100x80 image with border 5
        /// and padding 10 the result is 130x110: border colour everywhere, padding colour over the
        /// 120x100 rectangle at (5,5), then the image at (15,15) sized 100x80.
        /// </summary>
        public static Image GetImageWithBorder(Image image, int borderLength, Color borderColor, int paddingLength, Color paddingColor)
        {
            int newWidth = image.Width + borderLength * 2 + paddingLength * 2;
            int newHeight = image.Height + borderLength * 2 + paddingLength * 2;
            Bitmap bitmapImage = new Bitmap(newWidth, newHeight);
            using (Graphics g = Graphics.FromImage(bitmapImage))
            {
                SolidBrush borderBrush = new SolidBrush(borderColor);
                SolidBrush paddingBrush = new SolidBrush(paddingColor);

                g.FillRectangle(borderBrush, 0, 0, newWidth, newHeight);
                g.FillRectangle(paddingBrush, borderLength, borderLength, newWidth - (borderLength * 2), newHeight - (borderLength * 2));
                g.DrawImage(image, paddingLength + borderLength, paddingLength + borderLength, newWidth - ((paddingLength * 2) + (borderLength * 2)), newHeight - ((paddingLength * 2) + (borderLength * 2)));
                borderBrush.Dispose();
                paddingBrush.Dispose();
            }

            return bitmapImage;

        }
        /// <summary>
        /// The canvas gains dropshadowLength pixels on the right and bottom only. Example with a
        /// 200x100 image and length 10: the canvas is 210x110. The bottom row holds BottomLeft at
        /// (0,100), Bottom 190 wide at (10,100) and BottomRight at (200,100). The right column
        /// holds TopRight at (200,0) and Right 90 high at (200,10). The image fills (0,0) to
        /// (200,100). Tiles and image meet without overlapping, so together they cover the canvas.
        /// </summary>
        public static Image GetImageWithDropShadow(
            Image image,
            int dropshadowLength,
            Color drowshadowColor,
            Color backgroundColor
            )
        {
            int newWidth = image.Width + dropshadowLength;
            int newHeight = image.Height + dropshadowLength;
            Bitmap bitmapImage = new Bitmap(newWidth, newHeight);
            using (Graphics g = Graphics.FromImage(bitmapImage))
            {
                int y = newHeight - dropshadowLength;

                Bitmap BottomLeft = DrawingHelpers.CreateShadowImage(
                    ShadowImageType.BottomLeft,
                    dropshadowLength,
                    dropshadowLength,
                    drowshadowColor,
                    backgroundColor);

                // This width takes both bottom corners as dropshadowLength wide. The image must be
                // wider than dropshadowLength, and for Right taller, or the tile size comes out
                // zero or negative, which Bitmap rejects.
                Bitmap Bottom = DrawingHelpers.CreateShadowImage(
                    ShadowImageType.Bottom,
                     newWidth - BottomLeft.Width * 2,
                    dropshadowLength,
                    drowshadowColor,
                    backgroundColor);

                Bitmap BottomRight = DrawingHelpers.CreateShadowImage(
                    ShadowImageType.BottomRight,
                    dropshadowLength,
                    dropshadowLength,
                    drowshadowColor,
                    backgroundColor);

                Bitmap TopRight = DrawingHelpers.CreateShadowImage(
                    ShadowImageType.TopRight,
                    dropshadowLength,
                    dropshadowLength,
                    drowshadowColor,
                    backgroundColor);

                Bitmap Right = DrawingHelpers.CreateShadowImage(
                    ShadowImageType.Right,
                    dropshadowLength,
                    newHeight - TopRight.Height - BottomRight.Height,
                    drowshadowColor,
                    backgroundColor);

                g.DrawImage(BottomLeft, 0, y, BottomLeft.Width, BottomLeft.Height);
                g.DrawImage(Bottom, BottomLeft.Width, y, Bottom.Width, Bottom.Height);
                g.DrawImage(BottomRight, BottomLeft.Width + Bottom.Width, y, BottomRight.Width, BottomRight.Height);
                g.DrawImage(TopRight, newWidth - dropshadowLength, 0, TopRight.Width, TopRight.Height);
                g.DrawImage(Right, newWidth - dropshadowLength, TopRight.Height, Right.Width, Right.Height);
                g.DrawImage(image, 0, 0, newWidth - Right.Width, newHeight - Bottom.Height);
                BottomLeft.Dispose();
                Bottom.Dispose();
                BottomRight.Dispose();
                TopRight.Dispose();
                Right.Dispose();
            }

            return bitmapImage;
        }

        internal class DrawingHelpers
        {
            /// <summary>
            /// Blend curves shared by every tile; they are filled once in the static constructor
            /// and not changed afterwards.
            /// </summary>
            private static Blend shadowBlendScaleLinear = new Blend(3);
            private static Blend shadowBlendScaleRadial = new Blend(3);
            static DrawingHelpers()
            {
                //Linear
                shadowBlendScaleLinear.Positions[0] = 0.0f;
                // Linear edges: factor 0 is pure ShadowColor at the start of the gradient and
                // factor 1 is pure BackColor at the end. By the midpoint the colour is already 80%
                // of the way to BackColor, so the shadow fades quickly.
                shadowBlendScaleLinear.Factors[0] = 0.0f;

                shadowBlendScaleLinear.Positions[1] = 0.5f;
                shadowBlendScaleLinear.Factors[1] = 0.8f;

                shadowBlendScaleLinear.Positions[2] = 1.0f;
                shadowBlendScaleLinear.Factors[2] = 1.0f;

                //Radial
                shadowBlendScaleRadial.Positions[0] = 0.0f;
                // Path-gradient positions run from the outline (0) to the centre point (1), and
                // factors give the share of the centre colour. So 0.2 at the midpoint mirrors the
                // linear 0.8: both are 80% BackColor halfway out from the dark side.
                shadowBlendScaleRadial.Factors[0] = 0.0f;

                shadowBlendScaleRadial.Positions[1] = 0.5f;
                shadowBlendScaleRadial.Factors[1] = 0.2f;

                shadowBlendScaleRadial.Positions[2] = 1.0f;
                shadowBlendScaleRadial.Factors[2] = 1.0f;
            }
            /// <summary>
            /// Returns a new Width x Height tile that the caller must dispose. Blank gives solid
            /// BackColor, the four edge types give a linear fade, and every other type gives one
            /// quarter of a radial fade centred on a tile corner.
            /// </summary>
            public static Bitmap CreateShadowImage(
                ShadowImageType imageType,
                int Width,
                int Height,
                Color ShadowColor,
                Color BackColor)
            {
                MemoryStream stream = new MemoryStream();
                Bitmap shadow = new Bitmap(Width, Height);
                Graphics g = Graphics.FromImage(shadow);
                if (imageType == ShadowImageType.Blank)
                {
                    SolidBrush solidShadow = new SolidBrush(BackColor);
                    g.FillRectangle(solidShadow, 0, 0, Width, Height);
                    solidShadow.Dispose();
                }
                else
                {
                    if (imageType == ShadowImageType.Top ||
                        imageType == ShadowImageType.Bottom ||
                        imageType == ShadowImageType.Left ||
                        imageType == ShadowImageType.Right)
                    {
                        // The angle picks the dark side. 0 puts ShadowColor on the left and fades
                        // rightward, and 90 puts it on top and fades downward, so the Right and
                        // Bottom tiles start dark against the image.
                        int angle = 0;
                        switch (imageType)
                        {
                            case ShadowImageType.Top:
                                angle = 270;
                                break;
                            case ShadowImageType.Right:
                                angle = 0;
                                break;
                            case ShadowImageType.Bottom:
                                angle = 90;
                                break;
                            case ShadowImageType.Left:
                                angle = 180;
                                break;
                        }
                        LinearGradientBrush shadowBrush = new LinearGradientBrush(
                            new Rectangle(0, 0, Width, Height), ShadowColor, BackColor, angle, true);
                        shadowBrush.Blend = shadowBlendScaleLinear;

                        g.FillRectangle(shadowBrush, 0, 0, Width, Height);
                        shadowBrush.Dispose();
                    }
                    else
                    {
                        //PathGradient
                        GraphicsPath myGradientPath = new GraphicsPath();
                        // The ellipse is twice the tile size with its centre at (Width, Height).
                        // The translation below moves that centre onto the tile corner nearest the
                        // image, leaving one quarter of the ellipse inside the tile.
                        myGradientPath.AddEllipse(0, 0, Width * 2, Height * 2);
                        PathGradientBrush shadowBrush = new PathGradientBrush(myGradientPath);

                        shadowBrush.CenterColor = ShadowColor;
                        Color[] colors = { BackColor };
                        shadowBrush.SurroundColors = colors;
                        if (imageType == ShadowImageType.BottomRight)
                        {
                            // BottomRight: the centre lands on the tile's top-left, the image's
                            // bottom-right corner.
                            shadowBrush.TranslateTransform(-Width, -Height);
                        }
                        else if (imageType == ShadowImageType.TopRight)
                        {
                            // TopRight: the centre lands on the tile's bottom-left, where the
                            // Right strip begins.
                            shadowBrush.TranslateTransform(-Width, 0);
                        }
                        else if (imageType == ShadowImageType.BottomLeft)
                        {
                            // BottomLeft: the centre lands on the tile's top-right, where the
                            // Bottom strip begins, so the shadow starts dropshadowLength in from
                            // the left edge.
                            shadowBrush.TranslateTransform(0, -Height);
                        }

                        shadowBrush.CenterPoint = new PointF(Width, Height);
                        shadowBrush.Blend = shadowBlendScaleRadial;
                        // The path brush paints only inside the ellipse, so the far tile corner
                        // would stay transparent without this background fill.
                        using (SolidBrush backBrush = new SolidBrush(BackColor))
                            g.FillRectangle(backBrush, 0, 0, Width, Height);
                        g.FillRectangle(shadowBrush, 0, 0, Width, Height);
                        shadowBrush.Dispose();
                        myGradientPath.Dispose();
                    }

                }
                g.Dispose();
                // The stream is left open because the returned Bitmap is read from it and needs it
                // for its lifetime; it holds only managed memory, freed with the Bitmap.
                shadow.Save(stream, ImageFormat.Bmp);
                // Disposing here is allowed because the returned Bitmap is decoded from the saved
                // BMP bytes, not from shadow.
                shadow.Dispose();
                return new Bitmap(stream);
            }
        }
    }
}
