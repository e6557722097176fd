/*
 * Extends the binary parameter type with an EncodingType number, which the copy constructor copies
 * after passing the source to the base copy constructor.
 */
namespace Jalvetia.Obvono.Core.DataModel
{
  public class StringParameterType : BinParameterType
  {
    public StringParameterType(StringParameterType oldType) : base(oldType)
    {
      EncodingType = oldType.EncodingType;
    }

    public StringParameterType()
    {
    }

    public uint EncodingType { get; set; }
  }
}
