/*
 * Lists eight grid column kinds with implicit values 0 to 7, so default(GridColumnType) is
 * STYLEKINGLABEL.
 */
namespace ZXControls
{
    public enum GridColumnType
    {
        STYLEKINGLABEL,
        STYLEKINGTEXT,
        STYLEKINGINT,
        STYLEKINGDOUBLE,
        STYLEKINGDATE,
        STYLEKINGCOMBO,
        STYLEKINGCHECK,
        STYLEKINGSELECT
    }
}
