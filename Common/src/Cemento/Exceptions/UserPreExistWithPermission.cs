/*
 * Exception with no state of its own; both constructors pass through to Exception.
 */
using System;

namespace Common.Cemento.Exceptions
{
    public class UserPreExistWithPermission : Exception
    {
		public UserPreExistWithPermission() : base()
		{

		}

		public UserPreExistWithPermission(string message) : base(message)
		{

		}
	}
}
