using System;
using System.Collections.Generic;

namespace Base.Infraestructure.DTO.Request.Utils
{
    /// <summary>
    /// A contact request (written message or call back) for the customer service.
    /// </summary>
    public class RequestContactDTO
    {
        public int ContactTypeId { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string MessageTitle { get; set; }
        public DateTime EstimateTime { get; set; }
        public List<string> Accounts { get; set; }
        public List<MessageVariableDTO> MessageVariables { get; set; }
    }

    /// <summary>
    /// A labelled line of the contact message.
    /// </summary>
    public class MessageVariableDTO
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
