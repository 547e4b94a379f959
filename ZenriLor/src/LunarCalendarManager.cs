using System;
using System.Globalization;


namespace ZenriLor
{
    /// <summary>
    /// Holds one solar date and its lunar counterpart in step; setting either property recomputes
    /// the other. Outside KoreanLunisolarCalendar's supported range its methods throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public class LunarCalendarManager
    {
        #region 정적 멤버 필드, 상수 및 변수

        /// <summary>
        /// 십간 문자열
        /// </summary>
        private static string[] _strCelestialStems = { "갑", "을", "병", "정", "무", "기", "경", "신", "임", "계" };

        /// <summary>
        /// 십이지지
        /// </summary>
        private static string[] _strTerrestrialBranches = { "자", "축", "인", "묘", "진", "사", "오", "미", "신", "유", "술", "해" };

        /// <summary>
        /// 십이지간에 대응하는 띠
        /// </summary>
        private static string[] _strZodiacs = { "쥐", "소", "범", "토끼", "용", "뱀", "말", "양", "원숭이", "닭", "개", "돼지" };
        #endregion

        #region 인스턴스 멤버 필드, 상수, 프로퍼티 및 변수

        /// <summary>
        /// 달력 클래스
        /// </summary>
        private KoreanLunisolarCalendar _pKoreanLunisolarCalendar;

        /// <summary>
        /// 양력
        /// </summary>
        private DateTime _dteSolar;

        /// <summary>
        /// 음력
        /// </summary>
        private DateTime _dteLunar;

        public DateTime LunarDateTime
        {
            get
            {
                return _dteLunar;
            }
            set
            {
                _dteLunar = value;

                // The converted solar date is always at midnight; the time of day is not carried
                // over.
                _dteSolar = GetSolarDateTime(_dteLunar);
            }
        }

        public DateTime SolarDateTime
        {
            get
            {
                return _dteSolar;
            }
            set
            {
                _dteSolar = value;

                _dteLunar = GetLunarDateTime(_dteSolar);
            }
        }

        public bool IsLeapMonth
        {
            get
            {
                return _pKoreanLunisolarCalendar.IsLeapMonth(_pKoreanLunisolarCalendar.GetYear(_dteSolar), _pKoreanLunisolarCalendar.GetMonth(_dteSolar));
            }
        }

        public string SexagenaryCycle
        {
            get
            {
                // The cycle year is taken from the solar date. The calendar returns its position,
                // 1..60.
                int nSexagenaryYear = _pKoreanLunisolarCalendar.GetSexagenaryYear(_dteSolar);

                int nCelestialStem = _pKoreanLunisolarCalendar.GetCelestialStem(nSexagenaryYear);
                // The stem is 1..10 and the branch 1..12; subtracting one makes them zero-based
                // indexes. Position 1 gives "갑자".
                nCelestialStem -= 1;
                int nTerrestrialBranch = _pKoreanLunisolarCalendar.GetTerrestrialBranch(nSexagenaryYear);
                nTerrestrialBranch -= 1;

                return string.Format(@"{0}{1}", _strCelestialStems[nCelestialStem], _strTerrestrialBranches[nTerrestrialBranch]);
            }
        }

        public string Zodiac
        {
            get
            {
                int nSexagenaryYear = _pKoreanLunisolarCalendar.GetSexagenaryYear(_dteSolar);

                int nTerrestrialBranch = _pKoreanLunisolarCalendar.GetTerrestrialBranch(nSexagenaryYear);
                nTerrestrialBranch -= 1;

                // _strZodiacs is in the same order as _strTerrestrialBranches, so one index serves
                // both.
                return _strZodiacs[nTerrestrialBranch];
            }
        }
        #endregion
        #region 인스턴스 메서드, 연산자 메서드

        public LunarCalendarManager(DateTime dteSolar)
        {
            // 한국식 음력 달력 클래스 생성
            _pKoreanLunisolarCalendar = new KoreanLunisolarCalendar();

            // The calendar must exist before this setter runs, because the setter converts through
            // it.
            SolarDateTime = dteSolar;
        }

        public LunarCalendarManager()
            : this(DateTime.Now)
        {
        }

        /// <summary>
        /// 양력 날짜를 음력 날짜로 환산한다.
        /// </summary>
        /// <param name="dteSolar">양력 날짜</param>
        /// <returns>음력 날짜</returns>
        private DateTime GetLunarDateTime(DateTime dteSolar)
        {
            // In a year with a leap month, KoreanLunisolarCalendar numbers months 1..13, and
            // GetLeapMonth gives the position of the extra month.
            int nYear = _pKoreanLunisolarCalendar.GetYear(dteSolar);
            int nMonth = _pKoreanLunisolarCalendar.GetMonth(dteSolar);
            int nDay = _pKoreanLunisolarCalendar.GetDayOfMonth(dteSolar);

            // 해당 년에 윤달이 존재하면
            if (_pKoreanLunisolarCalendar.GetMonthsInYear(nYear) > 12)
            {
                int nLeapMonth = _pKoreanLunisolarCalendar.GetLeapMonth(nYear);

                // 현재 월이 윤달 이후이면 월 값을 보정한다.
                if (nMonth >= nLeapMonth)
                {
                    // Positions from the leap month on move down by one. With a leap month at
                    // position 5, the months come back to 1..12, and position 5 is reported as 4.
                    nMonth--;
                }
            }

            return new DateTime(nYear, nMonth, nDay);
        }

        /// <summary>
        /// 음력 날짜를 양력 날짜로 환산한다.
        /// </summary>
        /// <param name="dteLunar">음력 날짜</param>
        /// <returns>양력 날짜</returns>
        private DateTime GetSolarDateTime(DateTime dteLunar)
        {
            // 해당 년에 윤달이 존재하면
            if (_pKoreanLunisolarCalendar.GetMonthsInYear(dteLunar.Year) > 12)
            {
                int nLeapMonth = _pKoreanLunisolarCalendar.GetLeapMonth(dteLunar.Year);

                // 현재 월이 윤달 이후이면 월 값을 보정한다.
                if (dteLunar.Month >= nLeapMonth)
                {
                    // Counterpart of the lunar conversion: months from nLeapMonth on are moved up
                    // one position before converting, so the ordinary month before the leap month
                    // keeps its own position.
                    return _pKoreanLunisolarCalendar.ToDateTime(dteLunar.Year, dteLunar.Month + 1, dteLunar.Day, 0, 0, 0, 0);
                }
                else
                {
                    return _pKoreanLunisolarCalendar.ToDateTime(dteLunar.Year, dteLunar.Month, dteLunar.Day, 0, 0, 0, 0);
                }
            }
            else
            {
                return _pKoreanLunisolarCalendar.ToDateTime(dteLunar.Year, dteLunar.Month, dteLunar.Day, 0, 0, 0, 0);
            }
        }
        #endregion
    }
}
