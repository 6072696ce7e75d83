/// <summary>
/// Names the two address families, IPV4 and IPV6, as internal enum values.
/// </summary>
internal enum ADDRESSFAM
{
    IPV4,
    IPV6,
}
