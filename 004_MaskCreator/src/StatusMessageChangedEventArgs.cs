/*
 * Carries a status message string as event data; building it without an argument leaves the
 * message as an empty string.
 */
using System;

namespace MaskCreator
{
    /// <summary>
    /// 状态消息变更事件参数
    /// </summary>
    public class StatusMessageChangedEventArgs : EventArgs
    {
        // 默认构造函数
        public StatusMessageChangedEventArgs()
        {
            Message = string.Empty;
        }
        
        // 构造函数
        public StatusMessageChangedEventArgs(string message)
            : this()
        {
            // Runs after the default constructor, so a null argument overwrites the empty default
            // with null.
            Message = message;
        }
        
        // 消息属性
        public string Message { get; set; }
    }
}
