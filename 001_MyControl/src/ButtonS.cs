namespace MyControl
{
    /// <summary>
    /// The "Set" button: a ButtonG whose background follows the pointer through BtnBGS01 at rest,
    /// BtnBGS02 hovered and BtnBGS03 while the left button is held.
    /// </summary>
    public class ButtonS : ButtonG
    {
        public ButtonS()
        {
            restImage = MyControl.Properties.Resources.BtnBGS01;
            hoverImage = MyControl.Properties.Resources.BtnBGS02;
            pressedImage = MyControl.Properties.Resources.BtnBGS03;
            btn_Get.BackgroundImage = restImage;
            Name = "ButtonS";
        }
    }
}
