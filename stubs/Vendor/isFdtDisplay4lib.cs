// Stand-in for the vendor COM type library isFdtDisplay4lib (display ActiveX controls): the
// interfaces the 001 wrappers call, implemented by the controls of ActiveX/DisplayStandIn.cs.
namespace isFdtDisplay4lib
{
    public interface IBarDisplay
    {
        uint BackColor { get; set; }
        uint BorderColor { get; set; }
        int BorderStyle { get; set; }
        stdole.IFontDisp Font { get; set; }
        uint ForeColor { get; set; }
        bool TabStop { get; set; }
        string Caption { get; set; }
        string Text { get; set; }
        bool BorderVisible { get; set; }
        short Appearance { get; set; }
    }

    public interface IVertBarDisplay : IBarDisplay
    {
        bool AutoSize { get; set; }
        int BackStyle { get; set; }
        int BorderWidth { get; set; }
        int DrawMode { get; set; }
        int DrawStyle { get; set; }
        int DrawWidth { get; set; }
        uint FillColor { get; set; }
        int FillStyle { get; set; }
        bool Enabled { get; set; }
        int Window { get; }
        int MousePointer { get; set; }
        stdole.IPictureDisp MouseIcon { get; set; }
        stdole.IPictureDisp Picture { get; set; }
        bool Valid { get; set; }
    }

    public interface IisFdtParamGridCtrl
    {
    }

    public interface IisFdtParamPropGridCtrl
    {
        void DisplayParamProperties(object vIdentifier, object pUnk);
        void ClearDisplay();
    }

    public interface IisFdtParamListView
    {
    }
}
