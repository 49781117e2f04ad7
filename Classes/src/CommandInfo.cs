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

        // Names the forms use for the commands above; each equals the member it stands for.
        GET_DEVICES = GET_Serial,
        GET_DEVICES2 = GET_SerialOD,
        Indicate = GET_INDICATE,
        KillAll = KILL,
        KillPlayer = KillGamer,
        Revival = RevivalGamer,
        RevivalPlayer = RevivalGamer,
        cl = ClearStats,
        command_GetInfoKilling = GET_KILLER,
        CheckHowworkedRes = GET_Milage,
        GET_BATTERYCHARGE_DATA = GET_POWER,
        READ_BATTERYCHARGE_POVJAZKA_BCH = GET_Shock,
        SetDeviceId = SET_ID,
        GetState = GET_ID,
        SetTeam = SET_ID_Team,
        write_team = SET_ID_Team,
        command_JoinTeam = SET_ID_Team,
        SetHitLose = GET_ID_Team,
        write_out_team = GET_ID_Team,
        command_HitLose = GET_ID_Team,
        SetOptionDeviceId = SET_ID_OD,
        GetOptionDeviceId = GET_ID_OD,
        SetOptionDeviceConfig = SET_Repeater,
        GetOptionDeviceConfig = GET_Repeater,
        SetOptionDeviceParam1 = SET_DDP1,
        SetOptionDeviceParam2 = SET_DDP2,
        SetOptionDeviceParam3 = SET_DDP3,
        SetOptionDeviceParam4 = SET_DDP4,
        SetOptionDeviceParam5 = SET_DDP5,
        GetOptionDeviceParam1 = GET_DDP1,
        GetOptionDeviceParam2 = GET_DDP2,
        GetOptionDeviceParam3 = GET_DDP3,
        GetOptionDeviceParam4 = GET_DDP4,
        GetOptionDeviceParam5 = GET_DDP5,
        SetFrequencyBands = SET_DiapazonDevice,
        OPT_SET_BAND_FREQUENCY = SET_DiapazonDevice,
        SetDiapDef = SET_DiapazonBase,
        OPT_SET_BAND_FREQUENCYBASE = SET_DiapazonBase,
        SET_FREQUENCY_BAND = SET_DiapazonBase,
        Frequency = SET_DiapazonBase,
        ChangeRadiobase = SET_ID_base,
        // Broadcasts: respawn all, respawn without headband, and the kills that deactivate everyone.
        RESPAWN = CLK,
        RESPAWNAdm = CLK2,
        off_active_ind = KILL,
        IR_DeviceDeactive = KILL,
        SET_TO_READONLY = KILL,
    }
}
