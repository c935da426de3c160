// Stand-ins for namespaces the movie editor imports but uses nothing from (KMOPrperty_NS in
// AnimationTimeShaftPanel.cs, Multi3DWinFormControl in GlobalEditorParamPanel.cs): the least that lets
// the using compile.
namespace KMOPrperty_NS
{
    public class KMOPrpertyPlaceholder { }
}

namespace Multi3DWinFormControl
{
    public class Multi3DWinFormControlPlaceholder { }
}
