using System;
using System.Text;

namespace MNET_STK_AXIS_Sample
{
    /// <summary>
    /// Constants only. Each group starts again at 0, so one number means different things in
    /// different groups (MLIB_AXIS_OPESTATUS and MLIB_PARAM_SPEED_LOW are both 0). Pass a value
    /// only where its own group is expected.
    /// </summary>
    class E501_define
    {

        //-- Absolute coordinate system / Relative coordinate system recognition number --//
        public const int MLIB_COORDINATE_ABS = 0;   /* Absolute coordinate system */
        public const int MLIB_COORDINATE_INC = 1;   /* Relative coordinate system */

        //-- Positioning speed pattern recognition number --//
        public const int MLIB_SPEED_MODE_T = 0;     /* T-Curve Speed Pattern */
        public const int MLIB_SPEED_MODE_S = 1;     /* S-Curve Speed Pattern */
        public const int MLIB_SPEED_MODE_SR = 2;    /* Acc Velocity Pattern */
        public const int MLIB_SPEED_MODE_SL = 3;    /* Dcc Velocity Pattern */

        //-- Axis parameter specification classification --//
        public const int MLIB_PARAM_SPEED_LOW = 0;    /* Starting speed */
        public const int MLIB_PARAM_SPEED_HIGH = 1;    /* Driving speed(speed) */
        public const int MLIB_PARAM_ACC_RATE = 2;    /* The acceleration */
        public const int MLIB_PARAM_DEC_RATE = 3;    /* Deceleration */
        public const int MLIB_PARAM_SPEED_MAX = 4;    /* The maximum speed */
        public const int MLIB_PARAM_AXIS_SPEED_MAX = 5;    /* The shaft maximum allowed speed */
        public const int MLIB_PARAM_RATE_MAX = 6;    /* Maximum allowed rate */
        public const int MLIB_PARAM_OPE_SMG = 7;    /* Rate Pattern */
        public const int MLIB_PARAM_SYMMETRY_SMG = 8;    /* The symmetry of the S-pattern */
        public const int MLIB_PARAM_MOVE_MODE = 9;    /* Drive mode */
        public const int MLIB_PARAM_POS_COMMAND = 10;   /* Instruction position(setup) */
        public const int MLIB_PARAM_POS_MACHINE = 11;   /* Machine coordinatesposition(setup) */
        public const int MLIB_PARAM_POS_TARGET = 12;   /* Target position value */
        public const int MLIB_PARAM_INP_ENABLE = 13;   /* INP Input Charger Done Signal */
        public const int MLIB_PARAM_ZPHASE_COUNT = 14;   /* The encoder Z-phase input number */
        public const int MLIB_PARAM_ZPHASE_ENABLE = 15;   /* Z-phase Encoder input */
        public const int MLIB_PARAM_ALARM_ENABLE = 16;   /* ALARM Signal find */
        public const int MLIB_PARAM_ORIENT_ENA = 17;   /* Servo-locked signal find (yet support) */
        public const int MLIB_PARAM_LIMIT_FWDLS = 18;   /* + Vertical position LS signal find */
        public const int MLIB_PARAM_LIMIT_BWDLS = 19;   /* - Vertical position LS signal find */
        public const int MLIB_PARAM_SOFT_LIMIT = 20;   /* Soft Limit function */
        public const int MLIB_PARAM_POS_PRESET = 21;   /* Position precision spare (setup) */
        public const int MLIB_PARAM_POS_LATCH1 = 22;   /* Position precision spare 1 (refer) */
        public const int MLIB_PARAM_POS_LATCH2 = 23;   /* Position precision spare 2 (refer) */
        public const int MLIB_PARAM_POS_LATCH3 = 24;   /* Position precision spare 3 (refer) */
        public const int MLIB_PARAM_POS_CMP_TRGT = 25;   /* Comparison position position target value (setup) */
        public const int MLIB_PARAM_POS_ALL_CLR = 26;   /* Data reset (setup) */
        public const int MLIB_PARAM_POS_TABLE1 = 27;   /* Position table 1 (refer) */
        public const int MLIB_PARAM_POS_TABLE2 = 28;   /* Position table 2 (refer) */

        //-- Axis parameter setting classification --//
        public const int MLIB_PARAM_HSPD_PRESET = 29;   /* Preset Speed Value */
        /// <summary>
        /// The setting numbers carry on from the specification numbers at 29 and 30 instead of
        /// starting again at 0. The two classifications share one range, so another specification
        /// entry numbered 29 would collide with MLIB_PARAM_HSPD_PRESET.
        /// </summary>
        public const int MLIB_PARAMM_ORIG_MCODE = 30;   //* 原点Mコード G0～Gx */

        //-- Axis status specification classification --//
        public const int MLIB_AXIS_OPESTATUS = 0;     /* Axis operating status */
        public const int MLIB_AXIS_CURRENTSPEED = 1;     /* Footage */
        public const int MLIB_AXIS_PULSE_COUNT = 2;     /* The number of pulse output */
        public const int MLIB_AXIS_INSTSTATUS = 3;     /* FPGA/LSI Status */
        /// <summary>
        /// MLIB_AXIS_INSTSTATUS and MLIB_AXIS_4INSTSTATUS carry the same description but are
        /// separate selectors, 3 and 4.
        /// </summary>
        public const int MLIB_AXIS_4INSTSTATUS = 4;     /* FPGA/LSI Status */

        //-- Operational safeguards (common responsibility hazard) --//
        public const int MLIB_LIMIT_COMMON_BWDLS = 0;    /* Vertical common two-way limit LS (LSLST) */
        public const int MLIB_LIMIT_COMMON_FWDLS = 1;    /* Common horizontal two-way limit LS (LSL / LSR) */

        //-- DMA command mode --//
        public const int MLIB_DMA_COMMAND_START = 0;    /* The DMA mode start (command mode) */
        public const int MLIB_DMA_COMMAND_STOP = 1;    /* End of DMA mode (command mode) */
        public const int MLIB_DMA_COMMAND_CLR = 2;    /* DMA mode cancel (command mode) */

        //-- DMAIn the data address validation in use is the range confirmation recognition number--//
        public const int MLIB_DMA_DATAADR_SET = 0;    /* Data input mode */
        /// <summary>
        /// Only 0 is the normal input state. Both 1 and 2 are out-of-range results: the first for
        /// the initial setting, the second for continued setting.
        /// </summary>
        public const int MLIB_DMA_DATAADR_ERR = 1;    /* Data address confirmation error (before the set range-out) */
        public const int MLIB_DMA_DATAADR_OVRFLW = 2;    /* Data address continuation confirmation error (continue to set the data range-out) */



        //-- API Error Code --//
        public const int MLIB_ERR_SUCCESS = 0;	//* 正常終了 (The processing ended normally) */

        /// <summary>
        /// Codes from 10001 to 10004 come from the USB device layer (open, info, communication,
        /// removal). Codes from 10100 up reject an argument or the axis state. Zero is the only
        /// success value, so compare for equality with MLIB_ERR_SUCCESS.
        /// </summary>
        public const int MLIB_ERR_FT_OPEN_ERR = 10001;  //* FTDIデバイスを開けなかった場合 */        
        public const int MLIB_ERR_FT_INFO_ERR = 10002;  //* デバイスの入力に失敗した場合 */        
        public const int MLIB_ERR_FT_COM_ERR = 10003;   //* デバイスとの通信に失敗した場合 */
        public const int MLIB_ERR_FT_REMOVED = 10004;   //* Remove the USB */

        public const int MLIB_ERR_INVALID_AXIS_NO = 10100;  //* Specifiedthe shaft number which is not supported */
        public const int MLIB_ERR_INVALID_DEVICE = 10101;   //* ID of the specified board of SLICE-MX is not supported */
        public const int MLIB_ERR_DRV_ERR_STOP = 10102;   //* Axis did not stop while trying to move the axis */
        public const int MLIB_ERR_INVALID_DMA_SIZE = 10103;   //* An invalid amount of DMA data was specified */
        public const int MLIB_ERR_INVALID_INTERRUPT_FACTOR = 10104;   //* An attempt was made to register an unsupported interrupt factor */
    }
}
