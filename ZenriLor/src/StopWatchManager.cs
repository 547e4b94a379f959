using System.Runtime.InteropServices;
using System.Threading;

namespace ZenriLor
{
    /// <summary>
    /// 고성능 Time 간격을 측정에 사용하는 Stop Watch Class
    /// </summary>
    public class StopWatchManager
    {
        #region 정적 멤버 필드, 상수 및 변수

        #region API 함수

        /// <summary>
        /// Both calls return nonzero on success; the results are not checked here.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int QueryPerformanceCounter(ref long lPerformanceCount);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int QueryPerformanceFrequency(ref long lPerformanceFrequency);
        #endregion
        #endregion

        #region 인스턴스 멤버 필드, 상수, 프로퍼티 및 변수

        #region 출력 변수

        private long _lStartTick;
        private long _lEndTick;
        private long _lFrequency;

        /// <summary>
        /// 1초당 Tick Count를 세는 Hardware Frequency - 펜티엄급 이상에서는 비슷함.
        /// 이 값을 이용할 경우 더 정교한 STOP WATCH 등을 현재 CLASS가 아닌 별도 CLASS로 작성할 수 있다.
        /// </summary>
        public long Frequency
        {
            get
            {
                return _lFrequency;
            }
        }

        /// <summary>
        /// 현 블록에서 걸린 시간 (1.0000 초(sec) 형식으로 표시됨)
        /// </summary>
        public double ElapsedSeconds
        {
            get
            {
                // Frequency stays 0 when no high-resolution counter is available, and the division
                // is skipped.
                if (_lFrequency == 0)
                {
                    return 0.0000;
                }
                else
                {
                    // Meaningful after Start and then Stop: 3,000,000 ticks at 10,000,000 per
                    // second -> 0.3 seconds.
                    return (double)(_lEndTick - _lStartTick) / (double)_lFrequency;
                }
            }
        }

        #endregion

        #endregion

        #region 인스턴스 메서드, 연산자 메서드

        #region constructor (생성자)

        public StopWatchManager()
        {
            // The counter rate is fixed at system boot, so one reading per instance is enough.
            _lStartTick = 0;
            _lEndTick = 0;
            _lFrequency = 0;

            //현 Hardware 시스템의 1초당 Tick 횟수를 retrieve 함
            QueryPerformanceFrequency(ref _lFrequency);
        }
        #endregion

        #region 그 외 메서드

        /// <summary>
        /// 오브젝트의 시작 시간 체크
        /// </summary>
        public void Start()
        {
            //시작 시간에 원활한 리소스를 할당하기 위해 임시로 Thread sleep
            Thread.Sleep(0);

            //시작 시간을 구함
            QueryPerformanceCounter(ref _lStartTick);
        }

        /// <summary>
        /// 오브젝트의 종료 시간 체크
        /// </summary>
        public void Stop()
        {
            QueryPerformanceCounter(ref _lEndTick);
        }

        #endregion

        #endregion
    }
}
