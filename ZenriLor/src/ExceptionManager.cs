using System;

namespace ZenriLor
{
    /// <summary>
    /// 예외 처리 관리자 클래스 - 예외가 발생한 네임스페이스, 클래스, 메서드와 원래 예외를 함께 전달한다.
    /// </summary>
    public class ExceptionManager : Exception
    {
        /// <summary>
        /// 생성 일시
        /// </summary>
        public DateTime DateTimeCreated { get; private set; }

        /// <summary>
        /// 예외가 발생한 네임스페이스
        /// </summary>
        public String Namespace { get; private set; }

        /// <summary>
        /// 예외가 발생한 클래스
        /// </summary>
        public String Class { get; private set; }

        /// <summary>
        /// 예외가 발생한 메서드
        /// </summary>
        public String Method { get; private set; }

        /// <summary>
        /// 에러 코드 - 원래 예외의 HRESULT, 없으면 0
        /// </summary>
        public Int32 ErrorCode { get; private set; }

        /// <summary>
        /// 설명
        /// </summary>
        public String Description { get; private set; }

        /// <summary>
        /// 원래 예외
        /// </summary>
        public Exception Exception { get; private set; }

        /// <summary>
        /// 생성자 - 정적 메서드에서 클래스 형식으로 생성한다.
        /// </summary>
        /// <param name="pClassType">예외가 발생한 클래스 형식</param>
        /// <param name="strMethod">예외가 발생한 메서드</param>
        /// <param name="pException">원래 예외</param>
        public ExceptionManager(Type pClassType, String strMethod, Exception pException)
            : base(String.Format("{0}.{1} : {2}", pClassType.Name, strMethod, pException == null ? String.Empty : pException.Message), pException)
        {
            this.DateTimeCreated = DateTime.Now;
            this.Namespace = pClassType.Namespace;
            this.Class = pClassType.Name;
            this.Method = strMethod;
            this.ErrorCode = (pException == null) ? 0 : pException.HResult;
            this.Description = this.Message;
            this.Exception = pException;
        }

        /// <summary>
        /// 생성자 - 인스턴스에서 자신(this)을 전달해 생성한다.
        /// </summary>
        /// <param name="pSender">예외가 발생한 개체</param>
        /// <param name="strMethod">예외가 발생한 메서드</param>
        /// <param name="pException">원래 예외</param>
        public ExceptionManager(Object pSender, String strMethod, Exception pException)
            : this(pSender.GetType(), strMethod, pException)
        {
        }
    }
}
