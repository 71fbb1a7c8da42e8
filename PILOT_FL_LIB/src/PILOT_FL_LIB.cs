using System;
using System.Runtime.InteropServices;

namespace PILOT_FL_LIB
{
    #region Const
        #region TWLocation
        /// <summary>
        /// All fields are blittable (short and int), so the layout stays sequential with no managed
        /// references.
        /// </summary>
        public struct TW_DATE_TIME
        {
            public short YEAR;
            public short MONTH;
            public short DAY;
            public short HOUR;
            public short MINUTE;
            public short SECOND;
            /// <summary>
            /// int rather than short, because a microsecond count up to 999999 does not fit in a
            /// 16-bit field.
            /// </summary>
            public int MICROSECOND;
        }
        /// <summary>
        /// Size is 8 bytes times TW_ANALOG_CHANNELS.LENGTH_15, not this struct's own LENGTH_15;
        /// both are 15, so the block is 120 bytes, one 8-byte TW_SEGMENT slot for each of 15
        /// segments. Changing either constant alone changes this size.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8 * TW_ANALOG_CHANNELS.LENGTH_15)]
        public struct TW_SEGMENTS
        {
            /// <summary>
            /// LENGTH_8 matches the 8-byte stride used in the Size and FieldOffset expressions.
            /// </summary>
            public const Int32 LENGTH_15 = 15;
            public const Int32 LENGTH_8 = 8;
            public const Int32 LB = 0;
            /// <summary>
            /// UB is inclusive, so valid indices run 0..14, which gives 15 entries.
            /// </summary>
            public const Int32 UB = LENGTH_15 - 1;
            /// <summary>
            /// Only the first segment is declared; segments beyond S1 lie in the reserved bytes at
            /// offsets 8*k for k from LB to UB, because a TW_SEGMENT is two 4-byte floats.
            /// </summary>
            [FieldOffset(8 * LB)]
            public TW_SEGMENT S1;
        }
        /// <summary>Параметры подстанций</summary>
        public struct TW_SUBST
        {
            public float LEN_PB;
            /// <summary>
            /// Расстояние от ПС до точки подключения ВЛ-С
            /// </summary>
            public float LEN_PC;
            /// <summary>
            /// Суммарная протяженность линий, связанных с т.подкл.
            /// </summary>
            public float LEN_CT;
            /// <summary>
            /// Скорость света, относящаяся к части ВЛ, которая задана параметрами Sc, Nc
            /// </summary>
            public float VCL_CT;
            /// <summary>
            /// Волновое сопротивление на шинах ПС
            /// </summary>
            public float Z1;
        }
        /// <summary>
        /// Size is 8 * 15 * 2 = 240 bytes, twice the segment block; only AC1 is named at offset 0,
        /// and the rest of the block is reserved space for further channels.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8 * TW_ANALOG_CHANNELS.LENGTH_15 * 2)]
        public struct TW_ANALOG_CHANNELS
        {
            public const Int32 LENGTH_15 = 15;
            public const Int32 LENGTH_16 = 16;
            public const Int32 LB = 0;
            /// <summary>
            /// Inclusive upper bound: indices 0..14 give LENGTH_15 entries, while LENGTH_16 is not
            /// used by the layout here.
            /// </summary>
            public const Int32 UB = LENGTH_15 - 1;
            /// <summary>
            /// FieldOffset(8 * LB) is 0; the other channels are reached by offset inside the
            /// reserved Size, not by named fields.
            /// </summary>
            [FieldOffset(8 * LB)]
            public ANALOG_CHANNEL AC1;
        }
        /// <summary>
        /// Аналоговый канал: значение в первых 4 байтах, 16 байт на канал, так что 15 каналов
        /// занимают 240 байт TW_ANALOG_CHANNELS.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct ANALOG_CHANNEL
        {
            public float VALUE;
        }
        /// <summary>
        /// Fixed-size buffers need an unsafe context; each array holds three phase entries stored
        /// inline, so the struct is blittable.
        /// </summary>
        public unsafe struct TW_CHANNELS
        {
            /// <summary>
            /// Three entries per group, one for each phase.
            /// </summary>
            public fixed short UC[3];
            public fixed short IC[3];
            public fixed short IC2[3];
            public fixed short IP[3];
            public short IS2SWITCHES;
        }
        public struct PHASE_DATA
        {
            public float MULT;
            public float OFFSET;
            public float UNITCOEF;
            public float PSCOEF;
        }
        /// <summary>Участок</summary>
        public struct TW_SEGMENT
        {
            /// <summary>Длина участка, км</summary>
            public float LENG;
            /// <summary>Скорость, м/с</summary>
            public float VEL;
        }
        /// <summary>Настройки алгоритма</summary>
        public struct TW_SETTINGS
        {
            /// <summary>Длительность РИ со скользящим окном</summary>
            public float TS;
            /// <summary>Максимальное количество измерений в массиве MOV T_DATA</summary>
            public Int16 Nma;
            /// <summary>Коэффициент Ид</summary>
            public float kd;
            /// <summary>Коэффициент Ир</summary>
            public float kr;
            /// <summary>Количество значений, вычисляемых в момент времени fd_num</summary>
            public Int16 q1;	// в этом же порядке записаны, фактически, настройки "Интегр. направленность и Количество замеров для отсчета задержки" ("цены отсчета по задержке" и "окна интегрирования Дир-нап")
            /// <summary>Порог для токов режима слабой нагрузки</summary>
            public float Is;
            /* если ток любого участка ВЛ < Is, то расчет прекращается */
            //растояние между списками для вычисления производной при идентификации переднего фронта
            public Int16 TWSdo;
            public Int16 TWSro;
            public Int16 TWfrontL;
            /// <summary>
            /// Момент, в который происходит вычисление значения фазы ММ и среднего времени утроения;
            ///     равен 11 - отсчет, который определяет появления возмущения
            /// </summary>
            public Int16 MAFW;
            /// <summary>
            /// Момент, в который начинается заполнение массива выборок полярного угла
            ///     и модуля мгновенных сопротивлений T_Number
            /// </summary>
            public Int16 nD;
            /// <summary>Порог обнаружения переднего фронта в ОДО</summary>
            public float ASBU;
            /// <summary>Порог обнаружения переднего фронта в ОДП</summary>
            public float ADBU;
            /// <summary>Минимум высокочастотного коридора c учетом мультипликативной погрешности</summary>
            public float vminHL;
            /// <summary>Максимум высокочастотного коридора c учетом мультипликативной погрешности</summary>
            public float vmaxHL;
            /// <summary>Минимум средней части коридора c учетом мультипликативной погрешности</summary>
            public float vminCL;
            /// <summary>Максимум средней части коридора c учетом мультипликативной погрешности</summary>
            public float vmaxCL;
            /// <summary>
            /// Параметр, отвечающий за размер окна во временной области,
            ///     в течение которого ищутся экстремумы отфильтрованного сигнала
            /// </summary>
            public Int32 Trw;
        }
        /// <summary>
        /// Параметры ВЛ, измерителя, настроек
        /// </summary>
        public struct TW_CONFIG
        {
            /// <summary>Волновое сопротивление на шинах ПС</summary>
            public float ZA_LOC;
            public float ZA_REM;
            /// <summary>
            /// TW_SUBST, TW_SEGMENTS and TW_SETTINGS are all embedded by value, so TW_LOCATOR is
            /// one contiguous block whose size depends on the explicit Size values above.
            /// </summary>
            public TW_SUBST SP_LOC;
            public TW_SUBST SP_REM;
            /// <summary>
            /// Only the first N_SEG entries of this fixed 15-slot block carry meaning; N_SEG should
            /// stay within 0..15.
            /// </summary>
            public TW_SEGMENTS SEGMENTS;
            /// <summary>Количество участков, входящих в состав сегмента</summary>
            public Int16 N_SEG;
            /// <summary>
            /// 0 - участки касающихся подстанций;
            /// != 0 - участки связанные с ВЛ-С
            /// </summary>
            public Int16 EXT_LINK;
            /// <summary>Эквивалентная длина пары линий</summary>
            public float LL;
            /// <summary>Скорость для преобразования времен в расстояния в парах ВЛ</summary>
            public float VB;
            /// <summary>
            /// Уровень сравнения левого плеча сегмента
            /// </summary>
            public Int16 ZCL;
            /// <summary>
            /// Уровень сравнения правого плеча сегмента
            /// </summary>
            public Int16 ZCR;
            /// <summary>
            /// Правая и левая формируют общую цепьd
            /// </summary>
            public Int16 IsTap;
        }
        public struct TW_LOCATOR
        {
            /// <summary>
            /// Configuration and settings are copied together as a single value.
            /// </summary>
            public TW_CONFIG CONFIG;
            public TW_SETTINGS SETTINGS;
        }
        /// <summary>
        /// The values are implicit and sequential, starting at No_errors = 0. Inserting or
        /// reordering members shifts every later numeric code, so new codes belong at the end.
        /// </summary>
        public enum TW_ERRORS
        {
            /// <summary>Нет ошибок</summary>
            No_errors,
            /// <summary>Имя файла конфигурации не указано</summary>
            Configuration_file_path_not_specified,
            /// <summary>Имя файла с измерениями не указано</summary>
            Measurement_file_path_not_specified,
            /// <summary>Файл конфигурации не существует</summary>
            Configuration_file_does_not_exist,
            /// <summary>Файл с измерениями не существует</summary>
            Measurement_file_does_not_exist,
            /// <summary>Невозможно создать файл результатов</summary>
            Result_file_could_not_be_created,
            /// <summary>Некорректный XML-файл</summary>
            XML_file_processing_error,
            /// <summary>Конфигурация сети содержит ошибки</summary>
            Grid_configuration_contains_errors,
            /// <summary>Настройки содержат ошибки</summary>
            Settings_contain_errors,
            /// <summary>Файл осциллограммы на правом конце воздушной линии(слева в списке) не существует</summary>
            Oscillogram_file_on_the_right_does_not_exist,
            /// <summary>Осциллограммы не соответствуют ГОСТ 26.403-80</summary>
            Oscillogram_is_not_corresponding_to_the_standart,
            /// <summary>Год ревизии для чтения осциллограммы меньше 1999</summary>
            Rev_year_under_1999,
            /// <summary>Количество разрядов для чтения осциллограммы больше 1</summary>
            Number_of_rates_over_1,
            /// <summary>Порядковые номера каналов для каждого осциллографа выходят за допустимые границы</summary>
            Channels_numbers_are_incorrect,
            /// <summary>Невозможно вычислить дополнительную задержку между осциллограммами</summary>
            Impossible_to_synchronize_oscillograms,
            /// <summary>Недостаточная длина предшествующего аварии режима</summary>
            Insufficient_length_of_prefault_regime,
            /// <summary>Недостаточная длина аварийного режима</summary>
            Insufficient_length_of_fault_regime,
            /// <summary>Предшествующий аварии режим слишком зашумлен</summary>
            Prefault_regime_is_very_noisy,
            /// <summary>Аварийный режим слишком зашумлен</summary>
            Fault_regime_is_very_noisy,
            /// <summary>Матрица системы нормальных уравнений особенная</summary>
            Matrix_singularity_detected,
            /// <summary>
            /// Members from here on have no summaries, and their numbers follow on from
            /// Matrix_singularity_detected.
            /// </summary>
            Enter_the_path_to_the_results_file,
            Need_phase_currents_of_a_parallel_line,
            Measurements_file_could_not_be_created,
            Unknown,
            FLC_config_does_not_exist,
            No_osc_or_flm__for_single_end_imp_fault_location,
            HF_osc_does_not_exist,
            FLC_loading_error,
            HF_osc_loading_error,
			/// <summary>Сообщение об ошибке, возвращаемое библиотекой при отсутствии osc.cfg на ВОСК
	        /// и отсутствии загрузки из ОМП данных для волнового И (отсутствие синхронных осциллограмм)</summary>
            LFLoc_osc_loading_error,
            TLFLdat_file_does_not_exist,
            FLML_file_does_not_exist,
            FL_Local_files_can_not_be_send_to_remote_device,
            TW_Files_from_remote_device_do_not_received,
            No_osc_or_flm__for_double_end_imp_fault_location,
            Impedance_fault_location_results_files_not_exist,
            Impedance_fault_location_results_files_reading_err,
            TW_fault_location_results_file_create_err,
        }
        #endregion
    #endregion

    #region Columns OMP

    /// <summary>
    /// Unknowning is 0, so a default-initialized value reads as an unknown type.
    /// </summary>
    public enum TWTYPE
    {
        /// <summary>Неизвестный тип</summary>
        Unknowning,
        /// <summary>Система</summary>
        System,
        JS,
        Bus,
        Line,
        Segment,
    }

    /// <summary>
    /// None is 0, so a default PropertyInfo has no property kind.
    /// </summary>
    public enum TWPROPERTY
    {
        /// <summary>Отсутствует значение</summary>
        None,
        Length,
        Velocity,
        /// <summary>Скорость на левом конце</summary>
        VelocityL,
        /// <summary>Скорость на правом конце</summary>
        VelocityR,
        Substation,
        Impedance,
        Array,
    }

    /// <summary>
    /// Pairs a property kind with the name of the structure field it fills.
    /// </summary>
    public struct PropertyInfo
    {
        public TWPROPERTY Type;
        /// <summary>Имя переменной структуры</summary>
        public string Name;
    }

    /// <summary>
    /// TYPE_NAME is the text form of the section type, and TYPE is its parsed enum value.
    /// </summary>
    public struct SectionInfo
    {
        /// <summary>Тип секции</summary>
        public string TYPE_NAME;
        /// <summary>Тип секции</summary>
        public TWTYPE TYPE;
        /// <summary>Список свойств секции</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public PropertyInfo[] TWPROPERTY;
        /// <summary>Количество свойств профиля. Должно быть от 1 до 20</summary>
        public int PROP_COUNT;
    }

    /// <summary>
    /// Names an array field of the structure and its number of elements.
    /// </summary>
    public struct ArrayInfo
    {
        /// <summary>Имя массива</summary>
        public string NAME;
        /// <summary>Количество элементов массива</summary>
        public int LENGTH;
    }

    public struct OmpLibrary
    {
        /// <summary>Формат OMP</summary>
        public string FILENAME;
        /// <summary>Данные для обработки свойств секции</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public SectionInfo[] SECTIONS;
        /// <summary>Параметры массива</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public ArrayInfo[] ARRAYS;
        /// <summary>Количество секций. Должно быть от 1 до 20</summary>
        public int SECT_COUNT;
        /// <summary>Количество массивов. Должно быть от 1 до 20</summary>
        public int ARR_COUNT;
    }
    #endregion
}
