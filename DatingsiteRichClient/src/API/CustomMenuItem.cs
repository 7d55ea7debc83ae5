/*
 * A menu item that can carry any object through its own settable Tag property.
 */
using System.Windows.Forms;


namespace DatingsiteRichClient.API
{
    public class CustomMenuItem : MenuItem
    {
        object mTag;
        public object Tag
        {
            get { return mTag; }
            set { mTag = value; }
        }
    }
}
