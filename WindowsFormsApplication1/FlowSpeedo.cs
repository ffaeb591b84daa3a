/*
 * Holds static state shared by other code: angle bounds, current and final angles, a drawing
 * surface and buffer, and two bitmaps built from resources during class initialisation.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public static class FlowSpeedo
    {
        public static Rectangle DrawingRectangle;
        public static bool AnimationAllowed;
        public static bool painting = true;
        public static double StartAngle = 235;
        public static double AngleRange = 250;
        /// <summary>
        /// Set once when the class loads: 235 + 250 = 485. Later changes to StartAngle and
        /// AngleRange leave it unchanged.
        /// </summary>
        public static double EndAngle = StartAngle + AngleRange;
        /// <summary>
        /// Static initialisers run in textual order, so this starts at 235, the value StartAngle
        /// has just been given.
        /// </summary>
        public static double CurrentAngle = StartAngle;
        public static double FinalAngle = 0;
        public static Graphics surface;
        public static bool firsttime;
        public static BufferedGraphics buff;
        public static double displaySpeed=0;
        /// <summary>
        /// A new 329 by 333 pixel bitmap drawn from the resource image.
        /// </summary>
        public static System.Drawing.Image img1=new Bitmap(global::WindowsFormsApplication1.Properties.Resources.speedometer_MF_0_6, 329, 333);
        public static double IncreaseFactor;
        public static System.Drawing.Image hand=new Bitmap(global::WindowsFormsApplication1.Properties.Resources.MinuteHand);
    }
}
