using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.Linq;

namespace MathWebsiteDll.ImageSvd
{
    /// <summary>
    /// Converts an image into a grayscale matrix held in static state, so concurrent callers share
    /// and overwrite MatrixA, MatrixRow and MatrixCol.
    /// </summary>
    public static class CTextSvd
    {
        public static double[,] MatrixA;
        static double[,] MatrixT;

        public static int MatrixRow, MatrixCol;

        public static void LoadBitmMap()
        {


            // Reads from a fixed absolute file path and replaces MatrixA with the result.
            MatrixA = MakeGrayscaleMatrix(new Bitmap("D:\\SvdImage.jpg"));
          
        }


        /// <summary>
        /// Converts to gray in a single DrawImage pass, using a ColorMatrix with the weights 0.30,
        /// 0.59 and 0.11 for R, G and B.
        /// </summary>
        public static Bitmap MakeGrayscale3(Bitmap original)
        {
            //create a blank bitmap the same size as original
            Bitmap newBitmap = new Bitmap(original.Width, original.Height);

            //get a graphics object from the new image
            Graphics g = Graphics.FromImage(newBitmap);

            //create the grayscale ColorMatrix
            ColorMatrix colorMatrix = new ColorMatrix(
               new float[][]
              {
                 new float[] {.3f, .3f, .3f, 0, 0},
                 new float[] {.59f, .59f, .59f, 0, 0},
                 new float[] {.11f, .11f, .11f, 0, 0},
                 new float[] {0, 0, 0, 1, 0},
                 new float[] {0, 0, 0, 0, 1}
              });

            //create some image attributes
            ImageAttributes attributes = new ImageAttributes();

            //set the color matrix attribute
            attributes.SetColorMatrix(colorMatrix);

            //draw the original image on the new image
            //using the grayscale color matrix
            g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
               0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

            //dispose the Graphics object
            g.Dispose();
            return newBitmap;
        }
        /// <summary>
        /// Does the same weighted conversion pixel by pixel. The cast truncates, so white
        /// (255,255,255) gives 255 because the weights add up to 1.
        /// </summary>
        public static Bitmap MakeGrayscale(Bitmap original)
        {
            //create a blank bitmap the same size as original
            Bitmap newBitmap = new Bitmap(original.Width, original.Height);

            for (int i = 0; i < original.Width; i++)
            {
                for (int j = 0; j < original.Height; j++)
                {
                    //get the pixel from the original image
                    Color originalColor = original.GetPixel(i, j);

                    //create the grayscale version of the pixel
                    int grayScale = (int)((originalColor.R * .30) + (originalColor.G * .59) 
                        + (originalColor.B * .11));

                    //create the color object
                    Color newColor = Color.FromArgb(grayScale, grayScale, grayScale);

                    //set the new image's pixel to the grayscale version
                    newBitmap.SetPixel(i, j, newColor);
                }
            }

            return newBitmap;
        }

        /// <summary>
        /// The matrix is indexed [row=y, col=x], so GetPixel takes (j, i). Values are normalised to
        /// the range 0..1 and rounded to 4 places.
        /// </summary>
        public static double[,] MakeGrayscaleMatrix(Bitmap original)
        {
            MatrixRow = original.Height;
            MatrixCol = original.Width;

            MatrixA = new double[MatrixRow, MatrixCol];

            for (int i = 0; i < MatrixRow; i++)
            {
                for (int j = 0; j < MatrixCol; j++)
                {
                    //get the pixel from the original image
                    Color originalColor = original.GetPixel(j, i);

                    //create the grayscale version of the pixel
                    double grayScale = (double)((originalColor.R * .30) + (originalColor.G * .59)
                        + (originalColor.B * .11));

                    // Example: pure red gives 0.30*255/255 = 0.3.
                    MatrixA[i, j] = Math.Round((grayScale / 255), 4);
                }
            }

            return MatrixA;
        }

    }



}
