namespace ObvoVan.Utils
{
    /// <summary>
    /// Static helper for screen-size checks. The constructor holds no state, so callers use the
    /// static Small method directly.
    /// </summary>
    public class ScreenUtil
    {
        public ScreenUtil()
        {
        }

        /// <summary>
        /// See if the width of the client screen is small (1024 or less)
        /// </summary>
        /// <returns>True if the user's screen is at most 1024 pixels wide</returns>
        public static bool Small()
        {
            // Only the primary monitor is checked, so a wider secondary monitor does not change
            // the result.
            System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.PrimaryScreen;
            int width = screen.Bounds.Width;

            return width <= 1024;
        }

    }
}
