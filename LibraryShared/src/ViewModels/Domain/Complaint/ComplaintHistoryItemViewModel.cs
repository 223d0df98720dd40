/*
 * Holds one complaint in a history list as bindable properties. Each setter ignores a value equal
 * to the current one; otherwise it stores the value and raises OnPropertyChanged with the
 * property's name, so views refresh only on real changes. Strings are compared ordinally, the two
 * dates with DateTime.Equals, the reason id by value, and ComplaintReason with object.Equals.
 * ComplaintReasonViewModel does not override Equals, so for it that means the same instance.
 */
using System;

namespace LibraryShared.ViewModels.Domain.Complaint
{
	/// <summary>
	/// View model para los elementos del historial de reclamos
	/// </summary>
	public class ComplaintHistoryItemViewModel : ViewModelBase
	{
		#region Private Members
		private string _complaintId;
		private string _accountId;
		private string _clientId;
		private string _orderNumber;
		private DateTime _orderDate;
		private DateTime _createDate;
		/// <summary>
		/// Unlike OrderDate and CreateDate this is a string, shown as given; the ordinal check
		/// treats the same date written in another format as a change.
		/// </summary>
		private string _editDate;
		private string _detail;
		private string _complaintOrigin;
		private int _complaintReasonId;
		private string _phoneNumber;
		private string _complaintStatus;
		private string _email;
		private string _reason;
		private string _subject;
		private ComplaintReasonViewModel _complaintReason;
		#endregion

		#region Public Members
		public string ComplaintId
		{
			get => _complaintId;
			set
			{
				// Ordinal and case-sensitive: "abc" to "ABC" counts as a change, while null to
				// null does not.
				if (string.Equals(_complaintId, value, StringComparison.Ordinal))
				{
					return;
				}

				_complaintId = value;
				OnPropertyChanged(nameof(ComplaintId));
			}
		}

		public string AccountId
		{
			get => _accountId;
			set
			{
				if (string.Equals(_accountId, value, StringComparison.Ordinal))
				{
					return;
				}

				_accountId = value;
				OnPropertyChanged(nameof(AccountId));
			}
		}

		public string ClientId
		{
			get => _clientId;
			set
			{
				if (string.Equals(_clientId, value, StringComparison.Ordinal))
				{
					return;
				}

				_clientId = value;
				OnPropertyChanged(nameof(ClientId));
			}
		}

		public string OrderNumber
		{
			get => _orderNumber;
			set
			{
				if (string.Equals(_orderNumber, value, StringComparison.Ordinal))
				{
					return;
				}

				_orderNumber = value;
				OnPropertyChanged(nameof(OrderNumber));
			}
		}


		public DateTime OrderDate
		{
			get => _orderDate;
			set
			{
				// DateTime.Equals compares ticks only, so two values with equal ticks but a
				// different Kind count as equal and raise no notification.
				if (DateTime.Equals(_orderDate, value))
				{
					return;
				}

				_orderDate = value;
				OnPropertyChanged(nameof(OrderDate));
			}
		}

		public DateTime CreateDate
		{
			get => _createDate;
			set
			{
				if (DateTime.Equals(_createDate, value))
				{
					return;
				}

				_createDate = value;
				OnPropertyChanged(nameof(CreateDate));
			}
		}

		public string EditDate
		{
			get => _editDate;
			set
			{
				if (string.Equals(_editDate, value, StringComparison.Ordinal))
				{
					return;
				}

				_editDate = value;
				OnPropertyChanged(nameof(EditDate));
			}
		}

		public string Detail
		{
			get => _detail;
			set
			{
				if (string.Equals(_detail, value, StringComparison.Ordinal))
				{
					return;
				}

				_detail = value;
				OnPropertyChanged(nameof(Detail));
			}
		}

		public string ComplaintOrigin
		{
			get => _complaintOrigin;
			set
			{
				if (string.Equals(_complaintOrigin, value, StringComparison.Ordinal))
				{
					return;
				}

				_complaintOrigin = value;
				OnPropertyChanged(nameof(ComplaintOrigin));
			}
		}

		/// <summary>
		/// The field starts at 0, so assigning 0 to a new item raises no notification.
		/// </summary>
		public int ComplaintReasonId
		{
			get => _complaintReasonId;
			set
			{
				if (_complaintReasonId == value)
				{
					return;
				}

				_complaintReasonId = value;
				OnPropertyChanged(nameof(ComplaintReasonId));
			}
		}

		public string PhoneNumber
		{
			get => _phoneNumber;
			set
			{
				if (string.Equals(_phoneNumber, value, StringComparison.Ordinal))
				{
					return;
				}

				_phoneNumber = value;
				OnPropertyChanged(nameof(PhoneNumber));
			}
		}

		public string ComplaintStatus
		{
			get => _complaintStatus;
			set
			{
				if (string.Equals(_complaintStatus, value, StringComparison.Ordinal))
				{
					return;
				}

				_complaintStatus = value;
				OnPropertyChanged(nameof(ComplaintStatus));
			}
		}

		public string Email
		{
			get => _email;
			set
			{
				if (string.Equals(_email, value, StringComparison.Ordinal))
				{
					return;
				}

				_email = value;
				OnPropertyChanged(nameof(Email));
			}
		}

		public string Reason
		{
			get => _reason;
			set
			{
				if (string.Equals(_reason, value, StringComparison.Ordinal))
				{
					return;
				}

				_reason = value;
				OnPropertyChanged(nameof(Reason));
			}
		}

		public string Subject
		{
			get => _subject;
			set
			{
				if (string.Equals(_subject, value, StringComparison.Ordinal))
				{
					return;
				}

				_subject = value;
				OnPropertyChanged(nameof(Subject));
			}
		}

		/// <summary>
		/// Set independently of ComplaintReasonId, Reason and Subject; nothing here keeps them
		/// consistent with this object.
		/// </summary>
		public ComplaintReasonViewModel ComplaintReason
		{
			get => _complaintReason;
			set
			{
				if (Equals(_complaintReason, value))
				{
					return;
				}

				_complaintReason = value;
				OnPropertyChanged(nameof(ComplaintReason));
			}
		}

		#endregion
	}
}
