/*
 * Contract for a main-window page: a name, plus callbacks for being shown and hidden.
 */
namespace GarsaTec.Presentation.ViewModel
{
    public interface IPageViewModel
    {
        string PageName { get; }

        void OnShow();
        void OnHide();
    }
}
