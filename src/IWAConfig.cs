/*
 * IWAConfig holds a list of WindowsUserGroup entries, and each entry carries the name and
 * description of a Windows group.
 */
using System;
using System.Collections.Generic;

namespace SOLDERA.NormalizeBI.Model
{
    public class IWAConfig
    {
       /// <summary>
       /// Starts as an empty list, so callers can add groups without setting the property first.
       /// The setter accepts any list, including null, and replaces the current one.
       /// </summary>
       private  List<WindowsUserGroup> m_groups = new List<WindowsUserGroup>();
        /// <summary>
        /// 数据分组
        /// </summary>
        public List<WindowsUserGroup> WindwosUserGroups
        {
            get
            {
                return m_groups;
            }
            set
            {
                m_groups = value;
            }
        }
    }
    public class WindowsUserGroup
    {
        private String m_name;
        private String m_Description;
        public String Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        public String Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }
    }
}
