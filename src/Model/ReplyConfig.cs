/*
 * Carries seven reply-related settings as strings, each behind a get/set property that reads or
 * writes one protected field. Nothing converts or validates the values, so toggles and limits such
 * as RemarkCharLimit stay text until a caller parses them.
 */
using System;
namespace ValtaLor.Model
{
	public class ReplyConfig
    {
        /// <summary>
        /// The fields are protected rather than private, so a subclass can read or change them
        /// directly without going through the properties.
        /// </summary>
        protected string openRemark;
        protected string allowGuestRemark;
        protected string autoAuditRemark;
        protected string autoCacheRemark;
        protected string publishRemarkSpacing;
        /// <summary>
        /// A limit like "200" is stored exactly as given, and a limit that was never set reads back
        /// as null.
        /// </summary>
        protected string remarkCharLimit;
        protected string remarkPointsLimit;
        public System.String OpenRemark
        {
            get { return openRemark; }
            set { openRemark = value; }
        }
        public System.String AllowGuestRemark
        {
            get { return allowGuestRemark; }
            set { allowGuestRemark = value; }
        }
        public System.String AutoAuditRemark
        {
            get { return autoAuditRemark; }
            set { autoAuditRemark = value; }
        }
        public System.String AutoCacheRemark
        {
            get { return autoCacheRemark; }
            set { autoCacheRemark = value; }
        }
        public System.String PublishRemarkSpacing
        {
            get { return publishRemarkSpacing; }
            set { publishRemarkSpacing = value; }
        }
        public System.String RemarkCharLimit
        {
            get { return remarkCharLimit; }
            set { remarkCharLimit = value; }
        }
        public System.String RemarkPointsLimit
        {
            get { return remarkPointsLimit; }
            set { remarkPointsLimit = value; }
        }

    }
}
