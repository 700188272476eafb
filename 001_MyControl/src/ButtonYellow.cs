namespace MyControl
{
    /// <summary>
    /// ButtonBlue with a yellow face when no state image is set.
    /// </summary>
    public class ButtonYellow : ButtonBlue
    {
        public ButtonYellow()
        {
            FaceColor = System.Drawing.Color.FromArgb(240, 180, 40);
        }
    }
}
