namespace IxroLio.Workflow.Designer.Properties
{
    // Written: the resource class the quick-alerts grid reads its operator and repeat texts from. Its
    // table is not in the source, so each text is empty.
    internal static class ResourcesLayout
    {
        internal static string strEqualsOperator => string.Empty;
        internal static string strNotEqualsOperator => string.Empty;
        internal static string strLessThatOperator => string.Empty;
        internal static string strGreaterThanOperator => string.Empty;
        internal static string strLessThatOrEqualOperator => string.Empty;
        internal static string strGreaterThanOrEqualOperator => string.Empty;
        internal static string strInOperator => string.Empty;
        internal static string strNotInOperator => string.Empty;
        internal static string strRepeatForever => string.Empty;
    }
}
