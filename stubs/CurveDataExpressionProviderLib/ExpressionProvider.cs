// Replaces the CurveDataExpressionProviderLib curve library. The product only imports the
// namespace (ActionFrameKeyer.cs) and calls nothing in it, so this type has no members.
namespace CurveDataExpressionProviderLib
{
    public static class ExpressionProvider
    {
    }
}
