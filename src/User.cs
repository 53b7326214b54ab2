/*
 * Stores one user's name, password, level and last login time as plain serializable properties.
 */
using System;

namespace Brivono.Dalvarix.Model
{
    [Serializable]
    public class User
    {
        //用户名称
        public string UserName { get; set; }
        //用户密码
        public string PassWord { get; set; }
        //用户等级
        public string Level { get; set; }
        //上次登录的时间
        public DateTime LastLoginTime { get; set; }
    }
}
