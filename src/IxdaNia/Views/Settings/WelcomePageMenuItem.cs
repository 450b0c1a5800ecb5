/*
 * One settings menu entry: its id, shown title, icon file and the page type to open.
 */
using System;

namespace IxdaNia.Views.Settings
{
	public class WelcomePageMenuItem
	{
		public WelcomePageMenuItem()
		{

		}

		public int Id { get; set; }
		public string Title { get; set; }

		public Type TargetType { get; set; }

		public string IconSource { get; set; }
	}
}
