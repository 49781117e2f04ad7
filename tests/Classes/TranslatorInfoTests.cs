using System;
using System.Collections;
using System.Linq;
using System.Threading;
using Classes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// TranslatorInfo as the forms call it, against the radio-base stand-in (tests/RadioBase.cs) on COM41.
    /// </summary>
    [Collection("conf")]
    public class TranslatorInfoTests
    {
        const int Com = 41;
        const string Club =
            "base name=LSD-RM8 band=2 id=7\n" +
            "gun 0x123456 id=1 team=0 hitstodeath=10 battery=2\n" +
            "headband 0x700001 id=1 team=0 batteryp=1\n" +
            "gun 0x123457 id=2 team=1 hitstodeath=5\n" +
            "bomb 0x500001 id=3 ddp1=10,20 ddp2=30,5 ddp3=1,0 ddp4=2,1\n";

        static TranslatorInfo Connect(RadioBase rb)
        {
            TranslatorInfo tr = new TranslatorInfo(false, 0);
            Assert.Equal(0, tr.InitComPort(rb.ComNumber));
            Assert.NotNull(tr.GetTranslator());
            return tr;
        }

        [Fact]
        public void FindsBaseThenReadsAndChangesBandAndBaseId()
        {
            using (RadioBase rb = RadioBase.Start(Com, Club, null, "--name LSD-RM7"))
            {
                TranslatorInfo tr = new TranslatorInfo(false, 0);
                Assert.Equal(-1, new TranslatorInfo(false, 0).InitComPort(99));
                Assert.Equal(0, tr.InitComPort(Com));
                Assert.Equal("LSD-RM7", tr.GetTranslator());
                Assert.Equal(7, tr.GenerationBase);
                Assert.Equal(2, tr.GetFrequencyBand());

                // as Main.cs changes the band: set, wait 500 ms, read back
                tr.Opros_to(CommandInfo.SET_FREQUENCY_BAND, 0, 0, 5, 0, 0);
                Thread.Sleep(500);
                Assert.Equal(5, tr.GetFrequencyBand());
                Assert.Equal(5, rb.BaseField("band"));

                Assert.Equal(7, tr.GetIdRadioBase());
                tr.Opros_to(CommandInfo.ChangeRadiobase, 0, 0, 12, 0, 0);
                Thread.Sleep(500);
                Assert.Equal(12, tr.GetIdRadioBase());
                tr.ComPort.Close();
                Assert.Equal(new[] { "3E 06 38", "4C 0C 40" }, rb.Received().Where(f => f.StartsWith("3E") || f.StartsWith("4C")).ToArray());
            }
            using (RadioBase rb = RadioBase.Start(Com, Club, null, "--name LSD-RM6.5"))
            {
                TranslatorInfo tr = new TranslatorInfo(false, 0);
                Assert.Equal(0, tr.InitComPort(Com));
                Assert.Equal("LSD-RM6.5", tr.GetTranslator());
                Assert.Equal(6.5, tr.GenerationBase);
                tr.ComPort.Close();
            }
        }

        [Fact]
        public void ScansDevicesAndOptionalDevicesAndLosesADeviceMovedToAnotherBand()
        {
            using (RadioBase rb = RadioBase.Start(Com, Club))
            {
                TranslatorInfo tr = Connect(rb);
                ArrayList devices = new ArrayList();
                Assert.Equal(1, tr.GetDevices(devices, null));
                Assert.Equal(new[] { 0x123456, 0x123457, 0x700001 }, devices.Cast<DeviceInfo>().Select(d => d.Serial).ToArray());
                Assert.Equal(new[] { 1, 1, 0 }, devices.Cast<DeviceInfo>().Select(d => d.TypeDevice).ToArray());

                ArrayList options = new ArrayList();
                Assert.Equal(1, tr.GetOptionalDevices(options, null));
                Assert.Equal(0x500001, Assert.IsType<OptionDeviceInfo>(Assert.Single(options)).Serial);

                // as FormDevice moves a gun: SetFrequencyBands(serial, band), then a new scan
                tr.Opros_to(CommandInfo.SetFrequencyBands, 0, 0, 0x123457, 4, 0);
                Thread.Sleep(500);
                Assert.Equal(1, tr.GetDevices(devices, null));
                Assert.Equal(new[] { 0x123456, 0x700001 }, devices.Cast<DeviceInfo>().Select(d => d.Serial).ToArray());
                Assert.Equal(4, rb.Field(0x123457, "band"));
                tr.ComPort.Close();
            }
        }

        [Fact]
        public void ReadsGunConfigurationAndWritesAChangedOneBack()
        {
            using (RadioBase rb = RadioBase.Start(Com, Club))
            {
                TranslatorInfo tr = Connect(rb);
                DeviceInfo gun = new DeviceInfo { Serial = 0x123456 };
                gun.Povjazka = new DeviceInfo { Serial = 0x700001, Id = 1 };
                Assert.Equal(0, tr.GetDeviceConfg(gun, null, null));
                Assert.Equal(1, gun.Id);
                Assert.Equal(10, gun.HitsToDeath);
                Assert.Equal(2, gun.BatteryLevel_s);
                Assert.Equal(1, gun.BatteryLevel_p);
                Assert.Equal(41, gun.Version_firmware);
                Assert.Equal(4, gun.Version_firmware_P);

                DeviceInfo want = new DeviceInfo { Serial = gun.Serial };
                Assert.Equal(0, tr.GetDeviceConfg(want, null, null));
                want.Id = 9; want.GroupForMultiGamer = 2; want.Id_Team = 3; want.HitLose = 2; want.HitsToDeath = 20;
                want.TimeAuto = 300; want.TimeShock = 5; want.TurnCount = 3; want.TimeReload = 4;
                want.Power = 2; want.RecoveryAfterResuscitation = 1; want.TimeOffWithoutABandage = 3;
                want.TimerRespawn = 15; want.RavenIndication = 2; want.HandSensor = 1;
                want.TimeKill = 12; want.TimeInvulnerability = 6; want.SecureProtocol = 1;
                want.Slips = 3; want.RegenerationLife = 5; want.TypeBattaryS = 1;
                want.ReleasePriority = 17; want.RGBregim = 1; want.TypeBattaryP = 1;
                want.DamageCoefficient1 = 3; want.DamageCoefficient4 = 9; want.TypeTranportStat = -1;
                Assert.Equal(0, tr.SetDeviceConfg(gun, want, null, null));

                DeviceInfo again = new DeviceInfo { Serial = gun.Serial, Povjazka = new DeviceInfo { Serial = 0x700001, Id = 9 } };
                Assert.Equal(0, tr.GetDeviceConfg(again, null, null));
                Assert.Equal(new object[] { 9, 2, 3, 2, 20, 300, 5, 3, 4, 2, 1, 3, 15, 2, 1, 12, 6, 1, 3, 5, 1, 1 },
                    new object[] { again.Id, again.GroupForMultiGamer, again.Id_Team, again.HitLose, again.HitsToDeath, again.TimeAuto,
                        again.TimeShock, again.TurnCount, again.TimeReload, again.Power, again.RecoveryAfterResuscitation,
                        again.TimeOffWithoutABandage, again.TimerRespawn, again.RavenIndication, again.HandSensor,
                        again.TimeKill, again.TimeInvulnerability, again.SecureProtocol, again.Slips, again.RegenerationLife,
                        again.TypeBattaryS, again.TypeBattaryP });
                Assert.Equal(2, again.BatteryLevel_s);
                Assert.Equal(4, again.Version_firmware_P);
                Assert.Equal(9, rb.Field(0x700001, "id"));
                Assert.Equal(17, rb.Field(0x700001, "pconf2") & 0x1F);
                Assert.Equal(3 | 9 << 4, rb.Field(0x700001, "dc1") | rb.Field(0x700001, "dc4") << 4);
                tr.ComPort.Close();
            }
        }

        [Fact]
        public void WritesAndReadsOptionalDeviceParameters()
        {
            using (RadioBase rb = RadioBase.Start(Com, Club))
            {
                TranslatorInfo tr = Connect(rb);
                OptionDeviceInfo bomb = new OptionDeviceInfo { Serial = 0x500001 };
                Assert.Equal(0, tr.GetOptionDeviceConfig(bomb, null));
                Assert.Equal(3, bomb.Id);
                Assert.Equal(2, bomb.TypeDevice);
                Assert.Equal(10, bomb.ParametersDevice["timer-explosion-1"]);
                Assert.Equal(5, bomb.ParametersDevice["demining"]);

                // as ConfOptionDeviceForm writes: SetCommand with the DDP aliases, then the Id
                DeviceInfo read = new DeviceInfo { Id = bomb.Id, Serial = bomb.Serial };
                Assert.True(tr.SetCommand(read, CommandInfo.SetOptionDeviceParam1, CommandInfo.GetOptionDeviceParam1, bomb.Serial, 40, 50) >= 0);
                Assert.Equal(new object[] { 40, 50 }, read.OpDevConf.ToArray());
                Assert.True(tr.SetCommand(read, CommandInfo.SetOptionDeviceId, CommandInfo.GetOptionDeviceId, bomb.Serial, 8, 0) >= 0);
                Assert.Equal(8, read.Id);

                Assert.Equal(0, tr.GetOptionDeviceConfig(bomb, null));
                Assert.Equal(8, bomb.Id);
                Assert.Equal(40, bomb.ParametersDevice["timer-explosion-1"]);
                Assert.Equal(50, bomb.ParametersDevice["timer-explosion-2"]);
                tr.ComPort.Close();
            }
        }

        [Fact]
        public void StreamsScriptedGameEventsUntilStopped()
        {
            using (RadioBase rb = RadioBase.Start(Com, Club, "hit 2 1 3\nkill 2\nrevive 2\nammo 1 4"))
            {
                TranslatorInfo tr = Connect(rb);
                Assert.Equal(0, tr.To_Stats());
                ArrayList packets = new ArrayList();
                for (int i = 0; i < 40 && packets.Count < 4; i++)
                {
                    tr.Opros_from_stats(packets, 0);
                    Thread.Sleep(150);
                }
                PacketInfo[] p = packets.Cast<PacketInfo>().ToArray();
                Assert.Equal(new[] { "2 1 3 3 5 0", "2 210 0 5 5 -1", "2 200 0 0 5 -1", "1 205 4 0 10 -1" },
                    p.Select(x => x.Id_device_1 + " " + x.EventOrKiller_1 + " " + x.Value_1 + " " + x.Hits_1 + " " + x.Hits_to_death_1 + " " + x.idteam_killer1).ToArray());
                Assert.Equal(3, p.Take(3).Select(x => x.Time_sec_1 + 60 * x.Time_min_1).Distinct().Count());
                Assert.Equal(new[] { 2, 1 }, new[] { p[3].Battery_s, p[3].Battery_p });
                Assert.Equal(-1, p[0].Battery_p);
                foreach (PacketInfo x in p) Assert.Equal(0, tr.ConfirmationPacket(x));

                for (int j = 0; j < 50; j++) { Thread.Sleep(5); tr.Opros_to_stats(0, true); }
                Thread.Sleep(300);
                rb.AddEvents("kill 1");
                Thread.Sleep(500);
                packets.Clear();
                Assert.Equal(-2, tr.Opros_from_stats(packets, 0));
                Assert.Equal(0, rb.BaseField("stream"));
                Assert.Equal(4, rb.BaseField("confirmations"));
                tr.ComPort.Close();
            }
        }

        [Fact]
        public void BroadcastsAndPlayerCommandsChangeTheDevices()
        {
            using (RadioBase rb = RadioBase.Start(Com, Club))
            {
                TranslatorInfo tr = Connect(rb);
                for (int i = 0; i < 30; i++) { tr.Opros_to(CommandInfo.KillAll, 0, 0, 0, 0, 0); Thread.Sleep(10); }
                Thread.Sleep(200);
                Assert.Equal(new[] { 10, 5 }, new[] { rb.Field(0x123456, "hits"), rb.Field(0x123457, "hits") });
                tr.Respawn();
                Thread.Sleep(200);
                Assert.Equal(new[] { 0, 0 }, new[] { rb.Field(0x123456, "hits"), rb.Field(0x123457, "hits") });
                tr.Opros_to(CommandInfo.KillPlayer, 2, 1, 0, 0, 0);
                Thread.Sleep(200);
                Assert.Equal(new[] { 0, 5 }, new[] { rb.Field(0x123456, "hits"), rb.Field(0x123457, "hits") });

                DeviceInfo player = new DeviceInfo { Id = 2, Id_Team = 1 };
                Assert.Equal(0, tr.OprosCommand(player, null, CommandInfo.cl));
                Assert.Equal(1, player.ClearStats);
                Assert.Equal(0, rb.Field(0x123457, "hits"));
                tr.PauseOn();
                Thread.Sleep(200);
                Assert.Equal(1, rb.BaseField("paused"));
                tr.ComPort.Close();
            }
        }
    }
}
