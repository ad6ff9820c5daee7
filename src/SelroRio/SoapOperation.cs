/*
 * Numbers SOAP operations; each number names its section in the output file.
 */
namespace SelroRio
{
    public enum SoapOperation
    {
        annullaPrescrizione = 12
    }
}
