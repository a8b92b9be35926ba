using System.Collections.Generic;

/// <summary>
/// A pop-up's texts, images and buttons.
/// </summary>
public class PopUpTemplate
{
    public string ID;
    public string Title;
    public string Text;
    public string ImgName;
    public string CornerImgName;
    public bool CloseByAnyClick;
    public List<PopUpButtonTemplate> Buttons = new List<PopUpButtonTemplate>();
}
