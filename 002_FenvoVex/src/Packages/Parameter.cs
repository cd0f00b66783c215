/*
 * Name and value pair, serializable as XML through its parameterless constructor.
 */
namespace FenvoVex.Packages
{
    public class Parameter
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public Parameter()
        {
        }
    }
}
