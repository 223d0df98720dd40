/*
 * Pairs a numeric account status id with a description; the empty constructor leaves Id at zero
 * and Description null.
 */
using System;

namespace Common.Cemento.Enum
{
    public class AccountStatusType
    {
        public int Id { get; set; }
        public string Description { get; set; }

        public AccountStatusType()
        {

        }

        public AccountStatusType(int id, string description)
        {
            Id = id;
            Description = description;
        }
    }
}
