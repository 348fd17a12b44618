// Stand-in for the OLE automation type library stdole: the font and picture interfaces the 001
// wrappers pass to their controls.
namespace stdole
{
    public interface IFontDisp
    {
    }

    public interface IPictureDisp
    {
    }
}
