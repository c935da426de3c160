// Replaces the CurveDataManageControlLib curve library (the WPF line manager that the WinForms
// manager hosted). The product only imports the namespace (AinmationControl.cs); the line tree is
// CurveDataManageWinFormControlLib.CurveDataManageWinFormControl, so this type has no members.
namespace CurveDataManageControlLib
{
    public static class CurveDataManageControl
    {
    }
}
