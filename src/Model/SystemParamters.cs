/*
 * Collects site-wide settings in one object: twenty-eight protected string fields, each behind a
 * public property that only stores or returns it. Every value is text, including on/off switches,
 * folder names and extensions, so callers parse and interpret them. The class enforces no format
 * or range on any field and no relationship between fields. It has no explicit constructor, so a
 * new instance starts with all of them null.
 */
using System;
namespace ValtaLor.Model
{
	public class SystemParamters
    {
        /// <summary>
        /// Because these fields are protected, a derived class can bypass the properties and change
        /// the values directly.
        /// </summary>
        protected string siteName;
        protected string siteURL;
        protected string contactEmail;
        /// <summary>
        /// siteIsOpen is a string, not a bool, and this class never turns it into one, so a reader
        /// must apply whatever text convention marks open or closed and must also handle null.
        /// </summary>
        protected string siteIsOpen;
        /// <summary>
        /// The close message is stored apart from siteIsOpen, and setting one never changes the
        /// other.
        /// </summary>
        protected string siteCloseMessage;
        protected string logoURL;
        protected string titleKeyWords;
        protected string metaKeyWords;
        protected string metaDescription;
        protected string copyRightInfo;
        protected string getPasswordMode;
        /// <summary>
        /// The four ValidationCode switches are separate strings, so turning one on leaves the
        /// other three as they were.
        /// </summary>
        protected string registerOpenValidationCode;
        protected string logInOpenValidationCode;
        protected string repmarkOpenValidationCode;
        protected string getPassWordOpenValidationCode;
        protected string cookieValidationKey;
        protected string cookieDomainField;
        /// <summary>
        /// refuseIP is one string for everything assigned to it, and this class does not split it
        /// into separate addresses.
        /// </summary>
        protected string refuseIP;
        /// <summary>
        /// openVisualStaticPage and visualStaticPageExtName are not linked, so an extension is kept
        /// even while the switch holds an off value.
        /// </summary>
        protected string openVisualStaticPage;
        protected string visualStaticPageExtName;
        protected string publishContentFilter;
        protected string uploadFolder;
        /// <summary>
        /// isCreateStaticPage, staticPageExtName, staticPageFolder and staticStorageForm are
        /// another group of plain strings with no coupling between them in this class.
        /// </summary>
        protected string isCreateStaticPage;
        protected string staticPageExtName;
        protected string staticPageFolder;
        protected string staticStorageForm;
        protected string autoAuditSoftware;
        /// <summary>
        /// Any set of tags is kept in this single string value.
        /// </summary>
        protected string hotTags;

        /// <summary>
        /// Each property below only forwards to its backing field and has no side effects, so the
        /// order of assignments does not matter.
        /// </summary>
        public System.String SiteName
        {
            get { return siteName; }
            set { siteName = value; }
        }
        public System.String SiteURL
        {
            get { return siteURL; }
            set { siteURL = value; }
        }
        public System.String ContactEmail
        {
            get { return contactEmail; }
            set { contactEmail = value; }
        }
        public System.String SiteIsOpen
        {
            get { return siteIsOpen; }
            set { siteIsOpen = value; }
        }
        public System.String SiteCloseMessage
        {
            get { return siteCloseMessage; }
            set { siteCloseMessage = value; }
        }
        public System.String LogoURL
        {
            get { return logoURL; }
            set { logoURL = value; }
        }
        public System.String TitleKeyWords
        {
            get { return titleKeyWords; }
            set { titleKeyWords = value; }
        }
        public System.String MetaKeyWords
        {
            get { return metaKeyWords; }
            set { metaKeyWords = value; }
        }
        public System.String MetaDescription
        {
            get { return metaDescription; }
            set { metaDescription = value; }
        }
        public System.String CopyRightInfo
        {
            get { return copyRightInfo; }
            set { copyRightInfo = value; }
        }
        /// <summary>
        /// Property names differ in casing, as GetPasswordMode beside GetPassWordOpenValidationCode
        /// shows, and C# matches names case-sensitively, so spell them exactly.
        /// </summary>
        public System.String GetPasswordMode
        {
            get { return getPasswordMode; }
            set { getPasswordMode = value; }
        }
        public System.String RegisterOpenValidationCode
        {
            get { return registerOpenValidationCode; }
            set { registerOpenValidationCode = value; }
        }
        public System.String LogInOpenValidationCode
        {
            get { return logInOpenValidationCode; }
            set { logInOpenValidationCode = value; }
        }
        public System.String RepmarkOpenValidationCode
        {
            get { return repmarkOpenValidationCode; }
            set { repmarkOpenValidationCode = value; }
        }
        public System.String GetPassWordOpenValidationCode
        {
            get { return getPassWordOpenValidationCode; }
            set { getPassWordOpenValidationCode = value; }
        }
        public System.String CookieValidationKey
        {
            get { return cookieValidationKey; }
            set { cookieValidationKey = value; }
        }
        public System.String CookieDomainField
        {
            get { return cookieDomainField; }
            set { cookieDomainField = value; }
        }
        public System.String RefuseIP
        {
            get { return refuseIP; }
            set { refuseIP = value; }
        }
        public System.String OpenVisualStaticPage
        {
            get { return openVisualStaticPage; }
            set { openVisualStaticPage = value; }
        }
        public System.String VisualStaticPageExtName
        {
            get { return visualStaticPageExtName; }
            set { visualStaticPageExtName = value; }
        }
        public System.String PublishContentFilter
        {
            get { return publishContentFilter; }
            set { publishContentFilter = value; }
        }
        public System.String UploadFolder
        {
            get { return uploadFolder; }
            set { uploadFolder = value; }
        }
        public System.String IsCreateStaticPage
        {
            get { return isCreateStaticPage; }
            set { isCreateStaticPage = value; }
        }
        public System.String StaticPageExtName
        {
            get { return staticPageExtName; }
            set { staticPageExtName = value; }
        }
        public System.String StaticPageFolder
        {
            get { return staticPageFolder; }
            set { staticPageFolder = value; }
        }
        public System.String StaticStorageForm
        {
            get { return staticStorageForm; }
            set { staticStorageForm = value; }
        }
        public System.String AutoAuditSoftware
        {
            get { return autoAuditSoftware; }
            set { autoAuditSoftware = value; }
        }
        public System.String HotTags
        {
            get { return hotTags; }
            set { hotTags = value; }
        }

    }
}
