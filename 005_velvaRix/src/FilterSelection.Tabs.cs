/*
 * Names the filter dialog's tab pages as single-bit values, with aliases reusing those bits.
 */
using System.Windows.Forms;
using Translator = isCommonBaseBlocks.CommonTranslationBase;

namespace velvaRix
{
  public partial class FilterSelection: DialogTranslationBase
  {
    #region tab pages
    /// <summary>
    /// Each tab owns one bit, so tabs combine by OR: eTabAddress | eTabLayer7 = 5.
    /// </summary>
    public enum eFilterTabs : uint { eTabAddress = 1 << 0, eTabLayer2 = 1 << 1,
                              eTabLayer7 = 1 << 2, eTabLayer8 = 1 << 3,
                              /// <summary>
                              /// Aliases add no bits; enumDeviceIndependent and
                              /// eFilterTabs_DeviceMaster both equal eTabAddress, 1.
                              /// </summary>
                              enumDeviceIndependent = eTabAddress, enumDeviceDepend = eTabLayer2, enumValues = eTabLayer7,
                              enumTelegram = eTabLayer8, eFilterTabs_DeviceMaster = eTabAddress} 
    #endregion
  }
}
