/*
 * Turns robot tasks into command strings, sends them through RobotClient.Send and judges each
 * reply, taking ">" from the controller as success. Most methods return "0" on success and a
 * Chinese error message otherwise, and multi-step methods stop at the first reply that is not ">".
 * The two GetPara overloads parse numeric replies into RobotGetSetPara or MappingPara and return
 * null on any failure. The two SetPara overloads send the values back and end with SAV, and
 * ReadInfos copies position and input readings into StaticConfigs.settings.
 */
using System;
using Brivono.Dalvarix.Model.Config;
using Brivono.Client.SDK;
namespace Brivono.Dalvarix.Model.Robot
{
    public static class RobotOperations
    {
        /// <summary>
        /// 机械手复位
        /// </summary>
        /// <returns></returns>
        public static string HOM()
        {
            // Servo power is turned on with SVON first; HOM is sent only if that reply is ">", and
            // each failed step returns its own message.
            string returnResult = "";
            returnResult = RobotClient.Send("SVON");
            if (returnResult == ">")
            {
                returnResult = RobotClient.Send("HOM");
                if (returnResult == ">")
                {
                    return "0";
                }
                else
                {
                    return "无法复位，请清除错误后再试！";
                }
            }
            else
            {
                return "无法激磁，请联系相关人员确认情况！";
            }
        }

        /// <summary>
        /// 机械手停止
        /// </summary>
        /// <returns></returns>
        public static string Stop()
        {
            // No reply is read for STOP, so this returns "" unless the send throws.
            return RobotClient.SendStop("STOP");
        }

        /// <summary>
        ///  清除机械手报警
        /// </summary>
        /// <returns></returns>
        public static string ClearWrong()
        {
            // RobotClient.Send closes the socket after sending RES, so this returns the offline
            // text, or "" when not connected, and the caller has to reconnect before any further
            // command.
            return RobotClient.Send("RES");
        }

        public static string MoveToStation(string station)
        {
            // The station is upper-cased, so "ab" sends "MTCS AB 1".
            if (RobotClient.Send(RobotCmd.MTCSAddr + station.ToUpper() + " 1") == ">")
            {
                return "0";
            }
            else return "移动失败！";
        }
        #region 取放片
        public static string UpHandGet(string station, string position)
        {
            // Builds prefix, upper-cased station, space and position, so station "aa" and position
            // "3" give "GETC AA 3"; a null station throws from ToUpper.
            if (RobotClient.Send(RobotCmd.GETCAddr + station.ToUpper() + " " + position) == ">")
            {
                return "0";
            }
            else return "操作失败!";
        }

        public static string UpHandSet(string station, string position)
        {
            if (RobotClient.Send(RobotCmd.PUTCAddr + station.ToUpper() + " " + position) == ">")
            {
                return "0";
            }
            else return "操作失败!";
        }

        public static string DownHandGet(string station, string position)
        {
            // Builds exactly the same GETC command as UpHandGet from the same arguments.
            if (RobotClient.Send(RobotCmd.GETCAddr + station.ToUpper() + " " + position) == ">")
            {
                return "0";
            }
            else return "操作失败!";
        }

        public static string DownHandSet(string station, string position)
        {
            // Builds exactly the same PUTC command as UpHandSet from the same arguments.
            if (RobotClient.Send(RobotCmd.PUTCAddr + station.ToUpper() + " " + position) == ">")
            {
                return "0";
            }
            else return "操作失败!";
        }
        #endregion

        #region 光谱仪取放片
        public static Tuple<string, string> Maping(string stastion)
        {
            // Unlike the transfer methods, this lower-cases the station, so "AB" sends "MAP ab".
            string station = stastion.ToLower();
            var result = RobotClient.Send(RobotCmd.MAPAddr + station);
            if (result == ">")
            {
                // The result is read with a second command only after MAP succeeds; any reply
                // other than "?" counts as data, including "" or the offline text, and is returned
                // as Item2 with "0" in Item1.
                string result1 = RobotClient.Send("RSR");
                if (result1 != "?")
                {
                    return new Tuple<string, string>("0", result1);
                }
                else
                {
                    return new Tuple<string, string>("?", "Maping结果信息获取失败，机械手臂伺服未ON或者未复位归零");
                }
            }
            else
            {
                // Item1 is "" when MAP itself fails and "?" when only the result read fails, so
                // callers can tell the two apart.
                return new Tuple<string, string>("", "Maping失败，机械手臂伺服未ON或者未复位归零");
            }
        }

        public static string SavePSpeed(double PP)
        {
            // The factor scales three fixed bases, and the cast truncates toward zero; for PP =
            // 0.5 the values are 12500, 375000 and 125000, sent as "SAD A 12500 375000 125000
            // 375000" with the second value repeated in fourth place.
            var p10 = (int)(25000 * PP);
            var p2 = (int)(750000 * PP);
            var p3 = (int)(250000 * PP);
            if (RobotClient.Send(RobotCmd.SADAddr + p10.ToString() + " " + p2.ToString() + " " + p3.ToString() + " " + p2.ToString()) != ">")
            {
                return "设置加速度失败！";
            }
            // The same four numbers are sent for deceleration; if this step fails, the
            // acceleration already sent is not undone here.
            if (RobotClient.Send(RobotCmd.SDLAddr + p10.ToString() + " " + p2.ToString() + " " + p3.ToString() + " " + p2.ToString()) != ">")
            {
                return "设置减速度失败！";
            }
            return "0";
        }

        public static string SaveSSpeed(double SP)
        {
            // Bases are one tenth of those in SavePSpeed; SP = 0.5 gives 1250, 37500 and 12500,
            // sent as "SSP A 1250 37500 12500 37500".
            var p1 = (int)(2500 * SP);
            var p2 = (int)(75000 * SP);
            var p3 = (int)(25000 * SP);
            if (RobotClient.Send(RobotCmd.SSPAddr + p1.ToString() + " " + p2.ToString() + " " + p3.ToString() + " " + p2.ToString()) != ">")
            {
                return "设置速度失败！";
            }
            return "0";
        }

        public static string Move(string Axis, int distance)
        {
            // The axis text is inserted as given, so Axis "Z" and distance -100 send "MOVR Z
            // -100"; MoveABS builds the same shape with MOVA.
            if (RobotClient.Send(RobotCmd.MOVRAddr + Axis + " " + distance.ToString()) != ">")
            {
                return "移动失败！";
            }
            return "0";
        }

        public static string MoveABS(string Axis, int position)
        {
            if (RobotClient.Send(RobotCmd.MOVAAddr + Axis + " " + position.ToString()) != ">")
            {
                return "移动失败！";
            }
            return "0";
        }
        #endregion

        public static string ReadInfos()
        {
            //获取T\R\W\Z，当前生产站点，Groove取片是否有料，Groove放片是否有料
            string res;
            // The reply is used only when it is not "?" and splits into at least four comma
            // fields; a non-numeric field throws FormatException, which is not caught here.
            res = RobotClient.Send("RCP A");
            if (res != "?")
            {
                var ars = res.Split(',');
                int[] retInts = new int[4];
                if (ars.Length >= 4)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        retInts[i] = Convert.ToInt32(ars[i]);
                    }
                    StaticConfigs.settings.RobotRpos = retInts[0];
                    StaticConfigs.settings.UpRobotForkpos = retInts[1];
                    StaticConfigs.settings.RobotZpos = retInts[2];
                    StaticConfigs.settings.DownRobotForkpos = retInts[3];
                }

            }
            //取
            string isOk = RobotClient.Send(RobotCmd.INPUTAAddr + "6");
            // Each input flag is true only for an exact "0" reply, and the method returns "0"
            // whatever the replies were.
            StaticConfigs.settings.IsUpHave = isOk == "0";
            //放
            isOk = RobotClient.Send(RobotCmd.INPUTAAddr + "9");
            StaticConfigs.settings.IsDownHave = isOk == "0";
            return "0";
        }

        /// <summary>
        /// 获取取放片参数
        /// </summary>
        /// <param name="StationIndex"></param>
        /// <param name="IsUpHand">True:上手臂；False:下手臂</param>
        /// <returns></returns>
        public static RobotGetSetPara GetPara(int StationIndex, bool IsUpHand)
        {
            RobotGetSetPara rgsp = new RobotGetSetPara();
            string station = "";
            string hand = "";
            // The station code is the arm letter followed by a station letter, so upper arm and
            // index 2 give "AC"; an index outside 0 to 4 leaves it "", and every command then
            // carries only its prefix.
            if (IsUpHand) hand = "A"; else hand = "B";
            switch (StationIndex)
            {
                case 0:
                    station = hand + "A";
                    break;
                case 1:
                    station = hand + "B";
                    break;
                case 2:
                    station = hand + "C";
                    break;
                case 3:
                    station = hand + "D";
                    break;
                case 4:
                    station = hand + "E";
                    break;
            }
            try
            {
                string cmd = RobotCmd.RCSAddr + station;
                string result = RobotClient.Send(cmd);
                // Each reply must be non-empty and not "?", or the method returns null at once;
                // the offline text passes this test but then fails to parse.
                if (result != "?" && !string.IsNullOrEmpty(result))
                {
                    var ret = result.Split(',');
                    // The first three comma fields are T, RW and Z with spaces stripped, so " 120,
                    // -35, 800" gives 120, -35 and 800; fewer fields or a non-number throw and end
                    // in the catch.
                    rgsp.TPosition = Convert.ToInt32(ret[0].Replace(" ", ""));
                    rgsp.RWPosition = Convert.ToInt32(ret[1].Replace(" ", ""));
                    rgsp.ZPosition = Convert.ToInt32(ret[2].Replace(" ", ""));
                }
                else return null;

                result = "";
                cmd = RobotCmd.RSNAddr + station;
                result = RobotClient.Send(cmd);
                if (result != "?" && !string.IsNullOrEmpty(result))
                {
                    rgsp.ProCount = Convert.ToInt32(result);
                }
                else return null;
                result = "";
                cmd = RobotCmd.RPIAddr + station;
                result = RobotClient.Send(cmd);
                if (result != "?" && !string.IsNullOrEmpty(result))
                {
                    rgsp.PJianJu = Convert.ToInt32(result);
                }
                else return null;

                result = "";
                cmd = RobotCmd.ROFAddr + station;
                result = RobotClient.Send(cmd);
                if (result != "?" && !string.IsNullOrEmpty(result))
                {
                    rgsp.UpDownOffest = Convert.ToInt32(result);
                }
                else return null;

                result = "";
                // REXT 1 takes no station, so every station and arm read the same FrontBackOffest.
                cmd = "REXT 1";
                result = RobotClient.Send(cmd);
                if (result != "?" && !string.IsNullOrEmpty(result))
                {
                    rgsp.FrontBackOffest = Convert.ToInt32(result);
                }
                else return null;
                result = "";
            }
            catch (Exception ex)
            {
                // Parse and index errors are logged and produce a null result, the same as a
                // rejected reply.
                Logger.LogError("读取手臂取放片设置出错", ex);
                rgsp = null;
            }
            return rgsp;
        }

        public static MappingPara GetPara(int StationIndex)
        {
            MappingPara Mpp = new MappingPara();
            // The mapping station comes from GetStationByIndex: lower-case and without an arm
            // letter.
            string station = GetStationByIndex(StationIndex);
            try
            {
                string cmd = RobotCmd.RSCSAddr + station;
                string result = RobotClient.Send(cmd);
                if (result != "?" && !string.IsNullOrEmpty(result))
                {
                    var ret = result.Split(',');
                    Mpp.TPosition = Convert.ToInt32(ret[0].Replace(" ", ""));
                    Mpp.RWPosition = Convert.ToInt32(ret[1].Replace(" ", ""));
                    Mpp.ZPosition = Convert.ToInt32(ret[2].Replace(" ", ""));
                }
                else return null;

                result = "";
                // The size argument is read from the newly constructed MappingPara, so whatever
                // ProSize its constructor leaves there selects which size's limits are read.
                cmd = RobotCmd.RMAXMAddr + Mpp.ProSize.ToString();
                result = RobotClient.Send(cmd);
                if (result != "?" && !string.IsNullOrEmpty(result))
                {
                    Mpp.MaxThickness = Convert.ToInt32(result);
                }
                else return null;
                result = "";
                cmd = RobotCmd.RMINMAddr + Mpp.ProSize.ToString();
                result = RobotClient.Send(cmd);
                if (result != "?" && !string.IsNullOrEmpty(result))
                {
                    Mpp.MinThickness = Convert.ToInt32(result);
                }
                else return null;
                result = "";
                cmd = RobotCmd.RHORMAddr + Mpp.ProSize.ToString();
                result = RobotClient.Send(cmd);
                if (result != "?" && !string.IsNullOrEmpty(result))
                {
                    Mpp.MaxXieDu = Convert.ToInt32(result);
                }
                else return null;
                result = "";
                cmd = RobotCmd.RGAPMAddr + Mpp.ProSize.ToString();
                result = RobotClient.Send(cmd);
                if (result != "?" && !string.IsNullOrEmpty(result))
                {
                    Mpp.MinDistance = Convert.ToInt32(result);
                }
                else return null;
                result = "";
            }
            catch (Exception ex)
            {
                Logger.LogError("读取手臂取放片设置出错", ex);
                Mpp = null;
            }
            return Mpp;
        }
        /// <summary>
        /// 设置取放片参数
        /// </summary>
        /// <param name="StationIndex"></param>
        /// <param name="IsUpHand">True:上手臂；False:下手臂</param>
        /// <returns></returns>
        public static bool SetPara(int StationIndex, bool IsUpHand, RobotGetSetPara rgsp)
        {
            string station = "";
            string hand = "";
            if (IsUpHand) hand = "A"; else hand = "B";
            switch (StationIndex)
            {
                case 0:
                    station = hand + "A";
                    break;
                case 1:
                    station = hand + "B";
                    break;
                case 2:
                    station = hand + "C";
                    break;
                case 3:
                    station = hand + "D";
                    break;
                case 4:
                    station = hand + "E";
                    break;
            }
            // Seven commands run in order, and the method returns false at the first reply that is
            // not ">"; settings already sent are not rolled back, and the final SAV is then not
            // sent.
            string cmd = RobotCmd.SPCAddr + station + " " + rgsp.TPosition.ToString() + " " + rgsp.RWPosition.ToString()
                + " " + rgsp.ZPosition.ToString();
            string result = RobotClient.Send(cmd);
            if (result != ">") return false;
            result = "";
            cmd = RobotCmd.SSNAddr + station + " " + rgsp.ProCount.ToString();
            result = RobotClient.Send(cmd);
            if (result != ">") return false;
            result = "";
            cmd = RobotCmd.PITCHAddr + station + " " + rgsp.PJianJu.ToString();
            result = RobotClient.Send(cmd);
            if (result != ">") return false;
            result = "";
            cmd = RobotCmd.SOFAddr + station + " " + rgsp.UpDownOffest.ToString();
            result = RobotClient.Send(cmd);
            if (result != ">") return false;
            result = "";
            cmd = RobotCmd.SSTAddr + station + " " + rgsp.UpDownOffest.ToString();
            result = RobotClient.Send(cmd);
            if (result != ">") return false;

            result = "";
            // SEXT 1 takes no station, so writing it here changes the value shared by every
            // station and arm.
            cmd = RobotCmd.SEXT1Addr + rgsp.FrontBackOffest.ToString();
            result = RobotClient.Send(cmd);
            if (result != ">") return false;
            result = "";
            cmd = "SAV";
            result = RobotClient.Send(cmd);
            if (result != ">") return false;
            result = "";
            return true;
        }

        public static bool SetPara(int StationIndex, MappingPara Mpp)
        {
            string station = GetStationByIndex(StationIndex);
            // Mpp is not checked for null; as in the other overload, the sequence stops at the
            // first reply that is not ">", before SAV.
            string cmd = RobotCmd.SPSCAddr + station + " " + Mpp.TPosition.ToString() + " " + Mpp.RWPosition.ToString()
                + " " + Mpp.ZPosition.ToString();
            string result = RobotClient.Send(cmd);
            if (result != ">") return false;
            result = "";
            // The four limits are keyed by Mpp.ProSize rather than by station.
            cmd = RobotCmd.SMAXMAddr + Mpp.ProSize.ToString() + " " + Mpp.MaxThickness.ToString();
            result = RobotClient.Send(cmd);
            if (result != ">") return false;
            result = "";
            cmd = RobotCmd.SMINMAddr + Mpp.ProSize.ToString() + " " + Mpp.MinThickness.ToString();
            result = RobotClient.Send(cmd);
            if (result != ">") return false;
            result = "";
            cmd = RobotCmd.SHORMAddr + Mpp.ProSize.ToString() + " " + Mpp.MaxXieDu.ToString();
            result = RobotClient.Send(cmd);
            if (result != ">") return false;
            result = "";
            cmd = RobotCmd.SGAPMAddr + Mpp.ProSize.ToString() + " " + Mpp.MinDistance.ToString();
            result = RobotClient.Send(cmd);
            if (result != ">") return false;
            result = "";
            cmd = "SAV";
            result = RobotClient.Send(cmd);
            if (result != ">") return false;
            result = "";
            return true;
        }


        private static string GetStationByIndex(int stationIndex)
        {
            // Indexes 0 to 3 map to "ab" through "ae"; any other index returns "", which leaves
            // the mapping commands with no station argument.
            string station = "";
            switch (stationIndex)
            {
                case 0:
                    station = "ab";
                    break;
                case 1:
                    station = "ac";
                    break;
                case 2:
                    station = "ad";
                    break;
                case 3:
                    station = "ae";
                    break;
            }
            return station;
        }
    }
}
