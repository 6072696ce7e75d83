/*
 * Defines size_t as a struct around a single 32-bit unsigned field.
 */
namespace FFmpeg.AutoGen
{
    public struct size_t
    {
        public uint value;
    }
}
