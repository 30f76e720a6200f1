/*
 * Declares the types shared with the OKC native API: media and device-event enums, size limits,
 * field widths, and sequential ANSI structs whose fixed-size string fields fix the marshalled byte
 * layout.
 */
namespace PCPOSOKC
{
    using System.Runtime.InteropServices;

    public enum COMMTYPE
    {
        /// <summary>
        /// RS232 is 1, so TCPIP is 2 and no member has the value 0.
        /// </summary>
        RS232 = 1,
        TCPIP,
    }

    /// <summary>
    /// SerialNotify raises ADD on arrival and REMOVE on removal-complete of its watched port.
    /// </summary>
    public enum EventType
    {
      ADD,
      REMOVE
    }
    
    public enum DATA_LEN
    {
      /// <summary>
      /// 20*1024 is 20480.
      /// </summary>
      MAX_LENGTH            = 20*1024, /**< Maximum size of response data in C# */
      MAX_BATCHITEM         = 100,
      MAX_PLU_NUM           =100000, /**< PLU 수량  */
      MAX_DISCOUNT_RATE     =10000,
    }

    /// <summary>
    /// PLU and R share the value 6, so turning 6 back into a FIELD_WIDTH name may yield either one.
    /// </summary>
    public enum FIELD_WIDTH
    {
        BYTE    = 2,    // 바이트
        Z       = 4,
        R       = 6,    // 영수증 번호
        PLU     = 6,    // PLU 코드
        AMOUNT  = 12    // 판매금액
    }
    
    /// <summary>
    /// Each ByValTStr field is an inline buffer of SizeConst ANSI bytes holding at most SizeConst-1
    /// characters plus the terminator; here 4 + 32 + 4 + 32 gives a 72-byte struct with both ints
    /// 4-aligned.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CommMedia
    {
        public int    iSelectedMedia;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string strSerialPort;
        public int    iServerPort;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string strServerAddr;
    };

    /// <summary>
    /// These strings carry no MarshalAs, so with CharSet.Ansi each is marshalled as a pointer to an
    /// ANSI string rather than an inline buffer, unlike CommMedia.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PluListTable
    {
      public string     PluId;
      public string     Name;
      public string     Barcode;
      public string     PriceAmount;
    };

    /// <summary>
    /// Like PluListTable, both fields are marshalled as string pointers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct DepartmentListTable
    {
      public string     DepartmentId;
      public string     Amount;
    };

    /// <summary>
    /// All fields are inline byte buffers, so there is no padding: 20+20+16+20+20+16+33+33+65+33
    /// gives 276 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct GrupDF41
    {
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string ExtDevVendorName;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string ExtDevModel;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ExtDevSerial;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string EcrVendorName;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string EcrModel;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string EcrSerial;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        public string EcrRandomNumReq;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        public string EcrRandomNumRsp;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string EncryptedMsg;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        public string EncryptedUnique;
    }

    /// <summary>
    /// 16 + 3*8 gives 40 bytes; each 8-byte field holds up to 7 characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct GrupDF02
    {
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string TermSerial;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string TraceNo;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string TranDate;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string TranTime;
    }

    /// <summary>
    /// The fourteen inline buffers sum to 4815 bytes: five of 513, five of 8, one of 32, two of 65
    /// and one of 2048.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct GrupDF6F
    {
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string keyInvalidationCnt;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 513)]
        public string CryptgrmA;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 513)]
        public string CryptgrmB;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string status;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string ErrRespCode;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 513)]
        public string VendorPrivateField;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string ExtDevIndex;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 513)]
        public string OkcSign;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string VersionInfo;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 513)]
        public string DHPrime;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string DHGenerator;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string Kcv;
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string HMACVerifyVal;
        /// <summary>
        /// The largest buffer; a longer certificate string is cut to 2047 characters when
        /// marshalled.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
        public string OkcCert;
    };

}
