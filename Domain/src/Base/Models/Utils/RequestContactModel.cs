using System;
using System.Collections.Generic;

namespace Domain.Base.Models.Utils
{
    /// <summary>
    /// A contact request (written message or call back) sent to the customer service.
    /// </summary>
    public class RequestContactModel
    {
        public int ContactTypeId { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }

        public string MessageTitle { get; set; }

        public DateTime EstimateTime { get; set; }

        public List<string> Accounts { get; set; }

        public List<MessageVariableModel> MessageVariables { get; set; }
    }

    /// <summary>
    /// A labelled line of the contact message.
    /// </summary>
    public class MessageVariableModel
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
