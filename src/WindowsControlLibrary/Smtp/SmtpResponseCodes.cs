/*
 * Internal enum naming three-digit SMTP reply codes, visible only inside this assembly. Per SMTP,
 * the first digit groups them: 2xx completed, 354 waiting for input, 4xx transient failure, 5xx
 * permanent failure.
 */
namespace WindowsControlLibrary.Smtp
{
	internal enum SmtpResponseCodes : int
	{
		SystemStatus = 211,
		Help = 214,
		Ready = 220,
		ClosingChannel = 221,
		RequestCompleted = 250,
		UserNotLocalOk = 251,

		StartInput = 354,

		ServiceNotAvailable = 421,
		MailBoxUnavailable = 450,
		RequestAborted = 451,
		InsufficientStorage = 452,

		Error = 500,
		SyntaxError = 501,
		CommandNotImplemented = 502,
		BadSequence = 503,
		CommandParameterNotImplemented = 504,
		MailBoxNotFound = 550,
		UserNotLocalBad = 551,
		ExceededStorage = 552,
		MailBoxNameNotValid = 553,
		TransactionFailed = 554
	}
}
