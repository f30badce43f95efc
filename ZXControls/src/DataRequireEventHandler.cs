/*
 * Declares the handler signature that receives the sender and a MyEventArgs payload.
 */
namespace ZXControls
{
    public delegate void DataRequireEventHandler(object sender, MyEventArgs e);    
}
