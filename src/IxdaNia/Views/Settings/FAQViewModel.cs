/*
 * Supplies the FAQ settings screen with sixteen question and answer pairs taken from the localized
 * resource strings, in fixed order 01 to 16. The collection is filled when the view model is
 * created and exposed through FAQList for a page to bind to; swapping in a whole new list raises a
 * change notification so the bound view refreshes.
 */
using IxdaNia.Resx;
using System.Collections.ObjectModel;

namespace IxdaNia.Views.Settings
{
    public class FAQViewModel : ViewModels.ViewModelBase
    {
        /// <summary>
        /// The strings are read once here, so a later culture change shows only in a view model
        /// created afterwards.
        /// </summary>
        ObservableCollection<FAQ> faqList = new ObservableCollection<FAQ>()
            {
                new FAQ() { Question = AppResources.FAQQuestion01, Answer = AppResources.FAQAnswer01 },
                new FAQ() { Question = AppResources.FAQQuestion02, Answer = AppResources.FAQAnswer02 },
                new FAQ() { Question = AppResources.FAQQuestion03, Answer = AppResources.FAQAnswer03 },
                new FAQ() { Question = AppResources.FAQQuestion04, Answer = AppResources.FAQAnswer04 },
                new FAQ() { Question = AppResources.FAQQuestion05, Answer = AppResources.FAQAnswer05 },
                new FAQ() { Question = AppResources.FAQQuestion06, Answer = AppResources.FAQAnswer06 },
                new FAQ() { Question = AppResources.FAQQuestion07, Answer = AppResources.FAQAnswer07 },
                new FAQ() { Question = AppResources.FAQQuestion08, Answer = AppResources.FAQAnswer08 },
                new FAQ() { Question = AppResources.FAQQuestion09, Answer = AppResources.FAQAnswer09 },
                new FAQ() { Question = AppResources.FAQQuestion10, Answer = AppResources.FAQAnswer10 },
                new FAQ() { Question = AppResources.FAQQuestion11, Answer = AppResources.FAQAnswer11 },
                new FAQ() { Question = AppResources.FAQQuestion12, Answer = AppResources.FAQAnswer12 },
                new FAQ() { Question = AppResources.FAQQuestion13, Answer = AppResources.FAQAnswer13 },
                new FAQ() { Question = AppResources.FAQQuestion14, Answer = AppResources.FAQAnswer14 },
                new FAQ() { Question = AppResources.FAQQuestion15, Answer = AppResources.FAQAnswer15 },
                new FAQ() { Question = AppResources.FAQQuestion16, Answer = AppResources.FAQAnswer16 }
            };

        public ObservableCollection<FAQ> FAQList
        {
            get => this.faqList;
            set
            {
                // The static object Equals compares collection references, so assigning the same
                // instance sends nothing, while a different collection with equal items still
                // notifies; edits to the current list bypass this setter and rely on the
                // collection's own events.
                if (Equals(this.faqList, value))
                    return;

                this.faqList = value;
                OnPropertyChanged();
            }
        }
    }
}
