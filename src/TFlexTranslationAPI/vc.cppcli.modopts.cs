/*
 * Declares ThisPointer, an empty class with only a public parameterless constructor.
 */
namespace vc.cppcli.modopts
{
    internal class ThisPointer
    {
        // Methods

        public ThisPointer()
        {
        }
    }
}
