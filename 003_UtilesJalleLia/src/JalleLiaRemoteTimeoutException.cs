/*
 * Separate exception type that callers can catch apart; it carries only a message.
 */
using System;

namespace Utiles.JalleLia
{
	public class JalleLiaRemoteTimeoutException : Exception
	{
		// Constructor:
		public JalleLiaRemoteTimeoutException(String message) : base(message) { }
	}
}
