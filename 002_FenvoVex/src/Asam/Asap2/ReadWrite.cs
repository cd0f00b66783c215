/*
 * Declares no members. An instance carries nothing beyond its type.
 */
namespace FenvoVex.Asam.Asap2
{

    public class ReadWrite
    {

    }
}
