/*
 * Bundles user registration, mail and messaging settings into twenty string fields, each behind a
 * get/set property that stores and returns the value unchanged. Switches, counts and lengths are
 * all text, so a reader must parse values such as UserNameMinLength before comparing them. The
 * class never checks that related values agree, and a new instance has every field null.
 */
using System;
namespace ValtaLor.Model
{
	public class UserConfig
    {
        /// <summary>
        /// The fields are protected, so subclasses can read and write values without the
        /// properties.
        /// </summary>
        protected string allowUserReg;
        /// <summary>
        /// closeUserRegMessage is stored apart from allowUserReg, and changing the switch neither
        /// clears nor sets the message.
        /// </summary>
        protected string closeUserRegMessage;
        protected string registerProtocol;
        protected string userRegisterValidation;
        /// <summary>
        /// The fields from mailValidation through mailPassWord are seven independent strings, and
        /// no member here combines them into a message or a connection.
        /// </summary>
        protected string mailValidation;
        protected string mailTitle;
        protected string mailContent;
        protected string mailUrl;
        protected string mailSender;
        protected string mailUserName;
        protected string mailPassWord;
        protected string isRegisterSendMessage;
        protected string registerMessageContent;
        protected string messageUser;
        /// <summary>
        /// The class does not compare the two length limits, so a minimum of "10" and a maximum of
        /// "5" are both kept exactly as set, and any ordering check belongs to whoever parses them.
        /// </summary>
        protected string userNameMinLength;
        protected string userNameMaxLength;
        protected string registerKeyWordsFilter;
        /// <summary>
        /// No unit is attached to this spacing value here, so a reader must know which unit to
        /// apply.
        /// </summary>
        protected string iPRegisterTimeSpacing;
        protected string openMessage;
        /// <summary>
        /// Like the other limits, messageMaxCount stays a string until it is parsed, and it is null
        /// if never assigned.
        /// </summary>
        protected string messageMaxCount;
        public System.String AllowUserReg
        {
            get { return allowUserReg; }
            set { allowUserReg = value; }
        }
        public System.String CloseUserRegMessage
        {
            get { return closeUserRegMessage; }
            set { closeUserRegMessage = value; }
        }
        public System.String RegisterProtocol
        {
            get { return registerProtocol; }
            set { registerProtocol = value; }
        }
        public System.String UserRegisterValidation
        {
            get { return userRegisterValidation; }
            set { userRegisterValidation = value; }
        }
        public System.String MailValidation
        {
            get { return mailValidation; }
            set { mailValidation = value; }
        }
        public System.String MailTitle
        {
            get { return mailTitle; }
            set { mailTitle = value; }
        }
        public System.String MailContent
        {
            get { return mailContent; }
            set { mailContent = value; }
        }
        public System.String MailUrl
        {
            get { return mailUrl; }
            set { mailUrl = value; }
        }
        public System.String MailSender
        {
            get { return mailSender; }
            set { mailSender = value; }
        }
        public System.String MailUserName
        {
            get { return mailUserName; }
            set { mailUserName = value; }
        }
        public System.String MailPassWord
        {
            get { return mailPassWord; }
            set { mailPassWord = value; }
        }
        public System.String IsRegisterSendMessage
        {
            get { return isRegisterSendMessage; }
            set { isRegisterSendMessage = value; }
        }
        public System.String RegisterMessageContent
        {
            get { return registerMessageContent; }
            set { registerMessageContent = value; }
        }
        public System.String MessageUser
        {
            get { return messageUser; }
            set { messageUser = value; }
        }
        public System.String UserNameMinLength
        {
            get { return userNameMinLength; }
            set { userNameMinLength = value; }
        }
        public System.String UserNameMaxLength
        {
            get { return userNameMaxLength; }
            set { userNameMaxLength = value; }
        }
        public System.String RegisterKeyWordsFilter
        {
            get { return registerKeyWordsFilter; }
            set { registerKeyWordsFilter = value; }
        }
        public System.String IPRegisterTimeSpacing
        {
            get { return iPRegisterTimeSpacing; }
            set { iPRegisterTimeSpacing = value; }
        }
        public System.String OpenMessage
        {
            get { return openMessage; }
            set { openMessage = value; }
        }
        public System.String MessageMaxCount
        {
            get { return messageMaxCount; }
            set { messageMaxCount = value; }
        }
    }
}
