/*
 * String labels for a data grid's sort direction: ascending, descending or unsorted.
 */
namespace GarsaTec.Presentation.ViewModel
{
    internal static class DatagridSortingState
    {
        public const string Ascending  = "ascending";
        public const string Descending = "descending";
        public const string Unsorted   = "unsorted";
    }
}
