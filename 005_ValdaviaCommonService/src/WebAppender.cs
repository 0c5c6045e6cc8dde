/*
 * Turns log events that carry an exception into a pipe-delimited record of type 2 before the UDP
 * appender sends them, while events without an exception pass through unchanged.
 */
using Valdavia.Framework.Log;
using log4net.Core;
using System.Text;
using log4net.Appender;
using System;

namespace Valdavia.Common.Service
{
    public class WebAppender:UdpAppender
    {
        protected override void Append(LoggingEvent loggingEvent)
        {
            if (loggingEvent.ExceptionObject != null)
            {
                string productVersion = string.Empty;
                if (!SystemConfigManager.Instance.InitError)
                {
                    productVersion = SystemConfigManager.Instance.SystemConfig.Update.CurrVer;
                }
                StringBuilder sb = new StringBuilder();
                // Fields are user name, local time, exception message, full exception text, a
                // constant 0, product version (empty if configuration failed to load), CLR
                // version, OS version and a trailing empty field.
                sb.AppendFormat("2|{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}", ConfigEnvironment.GetUserName(),
            DateTime.Now.ToString(), loggingEvent.ExceptionObject.Message, loggingEvent.GetExceptionString(), 0, productVersion, Environment.Version.ToString(),
            Environment.OSVersion.VersionString, "");

                // The copy keeps the original event's metadata but replaces its message, so the
                // exception details travel only inside the formatted text.
                LoggingEvent newLog = new LoggingEvent(new LoggingEventData()
                {
                    Domain = loggingEvent.Domain,
                    Identity = loggingEvent.Identity,
                    Level = loggingEvent.Level,
                    LocationInfo = loggingEvent.LocationInformation,
                    LoggerName = loggingEvent.LoggerName,
                    UserName = loggingEvent.UserName,
                    Properties = loggingEvent.Properties,
                    ThreadName = loggingEvent.ThreadName,
                    TimeStamp = loggingEvent.TimeStamp,
                    Message = sb.ToString()
                });
                base.Append(newLog);
            }
            else
            {
                base.Append(loggingEvent);
            }
        }
    }
}
