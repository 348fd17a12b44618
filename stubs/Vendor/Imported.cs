// Stand-ins for vendor COM type libraries the program names but takes nothing from: the
// translation base class it aliases and one type for each namespace it only imports.
namespace isCommonBaseBlocks
{
    public class CommonTranslationBase
    {
    }
}

namespace isFdtTemplate
{
    public interface IisFdtTemplate
    {
    }
}

namespace isFdtString4lib
{
    public interface IisFdtString
    {
    }
}

namespace isFdtCommonLib
{
    public interface IisFdtCommon
    {
    }
}

namespace isCOMStructsDiag
{
    public interface IisCOMStructsDiag
    {
    }
}

namespace isProOszi
{
    public interface IisProOszi
    {
    }
}
