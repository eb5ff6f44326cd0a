using System.Text;

namespace EncodingInfo
{
    class EncodingItem
    {
        #region property

        private Encoding _e;

        public Encoding JE()
        {
            return _e;
        }
		public void JE(Encoding value)
        {
            _e = value;
        }

        #endregion

        public EncodingItem(Encoding e)
        {
            JE(e);
        }

        public override string ToString()
        {
            return JE().WebName;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is EncodingItem))
            {
                return false;
            }

            EncodingItem cmp = obj as EncodingItem;
            if (cmp.JE() == null)
                return false;

            return cmp.JE().EncodingName == this.JE().EncodingName;
        }

        public override int GetHashCode()
        {
            return JE() == null ? 0 : JE().EncodingName.GetHashCode();
        }
    }
}
