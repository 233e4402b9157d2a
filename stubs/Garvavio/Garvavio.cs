// Stand-in for the Garvavio package: IndicatorManager imports its namespace but uses nothing from it, so it holds one empty type.
namespace Garvavio
{
    public static class NamespaceAnchor
    {
    }
}
