/*
 * Defines the command codes as a byte-backed enum, so each member converts straight to a single
 * byte value.
 */
namespace Classes
{
    public enum CommandInfo : byte
    {
        CLK = 0x59,
        CLK2 = 0x58,
        KILL = 0x5A,

        GET_Serial = 0x03,
        GET_TYPE_TC = 0x04,
        Life = 0x05,
        Hit = 0x06,
        PauseOn = 0x4E,
        PauseOff = 0x4D,
        FIRE = 0x0A,
        /// <summary>
        /// Unvalued members take the previous value plus one, so GET_VERSION is 0x0B and this run
        /// ends with GET_ID_OD at 29; inserting or reordering a member shifts every code after it.
        /// </summary>
        GET_VERSION,
        GET_HOLDER,
        GET_SP_TN,
        GET_ID_Team,
        GET_KILLER,
        GET_HIT,
        GET_SYGNAL,
        GET_POWER,
        GET_INDICATE,
        GET_ID,
        GET_Timers,
        GET_Shock,
        GET_Milage,
        GET_Diapazon,
        ClearStats,
        Get_DateProduction,
        GET_SerialOD,
        GET_Repeater,
        GET_ID_OD,
        /// <summary>
        /// The explicit 31 leaves 30 unassigned and restarts counting, so GET_Pconf2 ends up at 40.
        /// </summary>
        GET_Sconf = 31,
        GET_Pconf,
        KillGamer,
        RevivalGamer,
        GET_DDP1,
        GET_DDP2,
        GET_DDP3,
        GET_DDP4,
        GET_DDP5,
        GET_Pconf2,

        /// <summary>
        /// Counts up from 51 to SET_DDP5 at 72.
        /// </summary>
        SET_VERSION = 51,
        SET_HOLDER,
        SET_SP_TN,
        SET_ID_Team,
        SET_KILLER,
        SET_HIT,
        SET_SYGNAL,
        SET_POWER,
        SET_Timers,
        SET_ID,
        SET_Shock,
        SET_DiapazonBase,
        SET_DiapazonDevice,
        SET_Repeater,
        SET_ID_OD,
        SET_Sconf,
        SET_Pconf,
        SET_DDP1,
        SET_DDP2,
        SET_DDP3,
        SET_DDP4,
        SET_DDP5,
        /// <summary>
        /// Skips 73, so GET_ID_base becomes 75 and SET_ID_base 76.
        /// </summary>
        SET_Pconf2 = 74,
        GET_ID_base,
        SET_ID_base,

        To_Stats = 0x63,
    }
}
