/*
 * Immutable wrapper around an int that only this assembly can construct.
 */
namespace ProtoBuf
{
    public struct SubItemToken
    {
        internal readonly int value;
        internal SubItemToken(int value) { this.value = value; }
    }
}
