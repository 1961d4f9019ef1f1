/*
 * Exception whose message reports that a named method does not exist.
 */
using System;

public class NorleraException : Exception
{
	public NorleraException(string m_sMethod) : base("An error occured. The " + " " + m_sMethod + " " + "method does not exist")
	{
	}
}
