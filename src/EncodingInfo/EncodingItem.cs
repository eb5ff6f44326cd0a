/*
 * Wraps an Encoding for display in a list, showing its WebName. Two items count as equal when
 * their EncodingName matches, and the hash code comes from the same name, so equal items hash
 * alike.
 */
using System.Text;

namespace EncodingInfo
{
    class EncodingItem
    {
        #region property

        private Encoding item;

        public Encoding Item
        {
            get { return item; }
            set { item = value; }
        }

        #endregion

        public EncodingItem(Encoding encoding)
        {
            Item = encoding;
        }

        public override string ToString()
        {
            return Item.WebName;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is EncodingItem))
            {
                return false;
            }

            EncodingItem cmp = obj as EncodingItem;
            // An item wrapping no encoding never equals another.
            if (cmp.Item == null)
                return false;

            return cmp.Item.EncodingName == this.Item.EncodingName;
        }

        public override int GetHashCode()
        {
            return Item == null ? 0 : Item.EncodingName.GetHashCode();
        }
    }
}
