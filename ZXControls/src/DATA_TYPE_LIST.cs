/*
 * Enumerates four data kinds; an uninitialized field of this type defaults to STRING, the zero
 * value.
 */
namespace ZXControls
{
    public enum DATA_TYPE_LIST
    {
        STRING,
        DECIMAL,
        INT,
        DATE
    }
}
