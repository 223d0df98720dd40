/*
 * Plain data holder for a complaint reason. Unlike ComplaintHistoryItemViewModel it raises no
 * change notifications, so views see edits only when the object is replaced.
 */
namespace LibraryShared.ViewModels.Domain.Complaint
{
	public class ComplaintReasonViewModel
	{
		public int ComplaintReasonId
		{
			get;
			set;
		}

		public string Reason
		{
			get;
			set;
		}

		public string Subject
		{
			get;
			set;
		}

		public string Category { get; set; }

		public string Product { get; set; }

		public string Nivel { get; set; }

		public string Element { get; set; }

		public string ProductType { get; set; }

		public string ComplaintNotificationList { get; set; }
	}
}
