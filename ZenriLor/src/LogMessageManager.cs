/*
 * Formats an ExceptionManager as a multi-line text block: fixed header fields first, then optional
 * description and exception sections.
 */
using System;
using System.Text;

namespace ZenriLor
{
	public class LogMessageManager : ILogMessageManager
	{
		public LogMessageManager()
		{
		}

	//\f25 메소드\f0 : GetLogMessage\par
	//\f25 인수\f0   : pExceptionManager : 예외 관리자\par
	//\f25 반환값\f0 : 문자열 : 로그 메시지.\par
	//\f25 설명\f0   : 인수로 받은 예외 관리자에서 로그 메시지를 추출한다.\par
		public string GetLogMessage(ExceptionManager pExceptionManager)
		{
			StringBuilder sb = new StringBuilder();

			// The timestamp keeps milliseconds; a null pExceptionManager throws
			// NullReferenceException here.
			sb.AppendLine("[생성일시] " + pExceptionManager.DateTimeCreated.ToString("yyyy/MM/dd HH:mm:ss.fff"));
			sb.AppendLine("[네임스페이스] " + pExceptionManager.Namespace);
			sb.AppendLine("[클래스] " + pExceptionManager.Class);
			sb.AppendLine("[메소드] " + pExceptionManager.Method);
			sb.AppendLine("[에러 코드] " + pExceptionManager.ErrorCode.ToString());

			// Each section appears only when its value is non-null; inside the exception section,
			// Source and StackTrace are skipped when null or empty and trimmed otherwise.
			if(pExceptionManager.Description != null)
			{
				sb.AppendLine("[설명] ");
				sb.AppendLine(pExceptionManager.Description);
				sb.AppendLine(); 
			}

			if(pExceptionManager.Exception != null)
			{
				sb.AppendLine("[예외]");
				// GetType().ToString() gives the namespace-qualified type name.
				sb.AppendLine("- 예외명 : " + pExceptionManager.Exception.GetType().ToString());
				sb.AppendLine("- 메시지 : " + pExceptionManager.Exception.Message);

				if(!String.IsNullOrEmpty(pExceptionManager.Exception.Source))
				{
					sb.AppendLine("- 소스 : " + pExceptionManager.Exception.Source.Trim());
				}

				if(!String.IsNullOrEmpty(pExceptionManager.Exception.StackTrace))
				{
					sb.AppendLine("- 스택 추적 : ");
					sb.AppendLine(pExceptionManager.Exception.StackTrace.Trim());
				}
			}

			return sb.ToString();
		}
	}
}
