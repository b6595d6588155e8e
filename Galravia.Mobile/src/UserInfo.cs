/*
 * Holds a user's identifiers and credentials; the constructor sets zeros and empty strings so no
 * property starts null.
 */
using System;

namespace Galravia.Mobile
{
    public class UserInfo
    {
        public UserInfo()
        {
            Id = 0;
            Code = string.Empty;
            Pass = string.Empty;
            userId = 0;
        }
        public int Id { get; set; }
        public string Code { get; set; }
        public string Pass { get; set; }
        public Int16 userId { get; set; }
    }
}
