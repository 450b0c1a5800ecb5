/*
 * Supplies a bindable list of sixteen question-and-answer pairs, each filled from the localized
 * resource strings when the view model is constructed. Views read the list through FAQList. Its
 * setter swaps in a new collection and raises a change notification through the base view model,
 * so bound views reload it.
 */
using System.Collections.ObjectModel;
using IxdaNia.Resx;

namespace IxdaNia.Views.Settings
{
	public class FAQViewModelAR: ViewModels.ViewModelBase
	{
		/// <summary>
		/// Each question is paired with the answer of the same number, 01 through 16.
		/// </summary>
		ObservableCollection<FAQAR> fx = new ObservableCollection<FAQAR> {
			new FAQAR{Question=AppResources.FAQQuestion01, Answer= AppResources.FAQAnswer01 },
			new FAQAR{Question=AppResources.FAQQuestion02, Answer= AppResources.FAQAnswer02 },
			new FAQAR{Question=AppResources.FAQQuestion03, Answer= AppResources.FAQAnswer03 },
			new FAQAR{Question=AppResources.FAQQuestion04, Answer= AppResources.FAQAnswer04 },
			new FAQAR{Question=AppResources.FAQQuestion05, Answer= AppResources.FAQAnswer05 },
			new FAQAR{Question=AppResources.FAQQuestion06, Answer= AppResources.FAQAnswer06 },
			new FAQAR{Question=AppResources.FAQQuestion07, Answer= AppResources.FAQAnswer07 },
			new FAQAR{Question=AppResources.FAQQuestion08, Answer= AppResources.FAQAnswer08 },
			new FAQAR{Question=AppResources.FAQQuestion09, Answer= AppResources.FAQAnswer09 },
			new FAQAR{Question=AppResources.FAQQuestion10, Answer= AppResources.FAQAnswer10 },
			new FAQAR{Question=AppResources.FAQQuestion11, Answer= AppResources.FAQAnswer11 },
			new FAQAR{Question=AppResources.FAQQuestion12, Answer= AppResources.FAQAnswer12 },
			new FAQAR{Question=AppResources.FAQQuestion13, Answer= AppResources.FAQAnswer13 },
			new FAQAR{Question=AppResources.FAQQuestion14, Answer= AppResources.FAQAnswer14 },
			new FAQAR{Question=AppResources.FAQQuestion15, Answer= AppResources.FAQAnswer15 },
			new FAQAR{Question=AppResources.FAQQuestion16, Answer= AppResources.FAQAnswer16 }};

		public ObservableCollection<FAQAR> FAQList
		{
			get => fx;
			set
			{

				// Object.Equals compares the collection reference here, so assigning the instance
				// already held returns without a notification.
				if (Equals(fx, value)) return;

				// Set
                	fx = value;
				// The property is named by a literal string, so renaming FAQList also requires
				// changing this string.
				OnPropertyChanged("FAQList");
			}
		}
	
	}
}
