/// <summary>
/// Three gender values; UNKNOW is first, so it is the default.
/// </summary>
public enum Gender
{
  UNKNOW,
  MALE,
  FEMALE,
}
