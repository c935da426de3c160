// Replacement for the DevComponents DotNetBar library (DotNetBar.Rendering): the namespace the files import.
namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme { Blue, Silver, Black }
}
