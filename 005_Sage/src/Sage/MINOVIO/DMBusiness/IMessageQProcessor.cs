/*
 * Sets the contract for a queue processor: a named source, a criticality flag, and one processing
 * call.
 */
namespace Sage.MINOVIO.DMBusiness
{
    internal interface IMessageQProcessor
    {
        string MessageSource { get; }
        bool IsCriticalMessageSource { get; }

        void ProcessMessages();
    }
}
