/*
 * Captures waveforms from an oscilloscope through the base class's SendCommand and SendQuery
 * helpers and scales the raw samples. GetWaveform first stops acquisition. It then parses each
 * channel's scale, offset and availability from the DTINF? reply, reads each probe factor and
 * settles one point count shared by all channels. Finally it pulls each available channel's binary
 * block and hands it to calcvolt, which writes scaled values into the shared result array.
 * ToDecimalParse turns instrument numbers with SI prefix letters into decimals, using the pattern
 * and prefix table the constructor builds. A finally block puts the scope back into RUN if it was
 * not stopped before the call, so the error returns restore acquisition too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Controller
{
    /// <summary>
    /// The channel count comes from the caller, not from the instrument, and it sizes every
    /// per-channel array in GetWaveform.
    /// </summary>
    class DS8000 : DSO
    {
        int numChannels;
        private string m_numRegexPattern;
        /// <summary>
        /// Maps an SI prefix letter to its power of ten. The empty key maps to 0, so a number with
        /// no prefix letter still finds an entry in ToDecimalParse.
        /// </summary>
        private Dictionary<string, int> m_suffix;
        internal DS8000(int channels, RemoteInterfaces.RemoteInterface remoteInterface):base(remoteInterface)
        {
            this.numChannels = channels;
            this.m_suffix = new Dictionary<string, int>();
            this.m_suffix.Add("y", -24);    //yocto
            this.m_suffix.Add("z", -21);    //zepto
            this.m_suffix.Add("a", -18);    //atto
            this.m_suffix.Add("f", -15);    //femto
            this.m_suffix.Add("p", -12);    //pico
            this.m_suffix.Add("n", -9);     //nano
            this.m_suffix.Add("u", -6);     //micro
            this.m_suffix.Add("m", -3);     //milli
            this.m_suffix.Add("", 0); 
            this.m_suffix.Add("k", 3);      //kilo
            this.m_suffix.Add("M", 6);      //mega
            this.m_suffix.Add("G", 9);      //giga
            this.m_suffix.Add("T", 12);     //tera
            this.m_suffix.Add("P", 15);     //peta
            this.m_suffix.Add("E", 18);     //exa
            this.m_suffix.Add("Z", 21);     //zetta
            this.m_suffix.Add("Y", 24);     //yotta
            // The keys are joined into one regex character class. The empty key adds nothing, so
            // the class holds the 16 prefix letters.
            string suffixPattern = "";
            foreach (string key in this.m_suffix.Keys) {
                suffixPattern += key;
            }
            // num takes the leading sign, digits and dots, suffix takes at most one prefix letter,
            // and \w* swallows the unit. Example: "10us" gives num 10 and suffix u, while "1.00V"
            // gives an empty suffix because V is not in the class.
            this.m_numRegexPattern = string.Format(@"(?<num>[+-]?[0-9\.]+)(?<suffix>[{0}]?)\w*", suffixPattern);
        }
        
        internal override int NumChannels
        {
            get { return numChannels; }
        }

        /// <summary>
        /// Reads as true and ignores any value written.
        /// </summary>
        internal override bool Disp { get { return true; } set {; } }       // DS8000dhでは未対応

        /// <summary>
        /// Returns a channels-by-points array, with an extra leading row of sample times when
        /// withTimes is set. The checked failures and any caught SystemException give a fresh 1 by
        /// 1 array instead. triggerSkew is always 0 here.
        /// </summary>
        internal override double[,] GetWaveform(bool withTimes, out double triggerSkew)
        {
            triggerSkew = 0;
            string response;
            bool rslt;
            double[,] waveform;
            // Starts empty, so if TRST? fails the finally block still sees a state other than STOP
            // and sends RUN while the interface is open.
            string trigStat = "";

            try {
                rslt = SendQuery("TRST?", out trigStat);                    // 状態取得
                if (!rslt) {
                    return errorFunction("ERROR TRST");
                }
                // STOP is sent after TRST?, so the saved state reflects the scope before this call
                // changed it.
                rslt = SendCommand("STOP");                                 // RUN中取得を防ぐためにSTOPする
                if (!rslt)
                {
                    return errorFunction("ERROR STOP");
                }
                rslt = SendQuery("*OPC?", out response);                    // STOP前のレスポンスを回避
                if (!rslt) {
                    return errorFunction("ERROR STOP OPC");
                }

                //
                // 各CHの設定情報を取得
                //
                rslt = SendQuery("DTINF?", out response);                   // 波形およびセットアップ情報問い合わせ
                if (!rslt)
                {
                    return errorFunction("ERROR DTINF");
                }
                if (response == "No Waveform")
                {
                    return errorFunction("No Waveform");
                }
                // The reply is one flat comma-separated list, and a [ChannelN] tag switches the
                // channel that the following Volts/div, Offset and Waveform entries belong to.
                string[] strItems = response.Split(',');
                decimal[] vdiv = new decimal[numChannels];                  // CHのVERT値
                decimal[] offset = new decimal[numChannels];                // CHのOFFSET値
                bool[] flgWaveform = new bool[numChannels];                 // CHの波形値が取得できる
                int ch = 0;
                decimal hdiv = 0;
                decimal sampling = 0;
                decimal delay = 0;
                decimal memory_length = 0;
                foreach (string item in strItems)
                {
                    // Only one digit is captured, so channels run from 1 to 9. Entries before any
                    // tag go to index 0, and a tag above numChannels makes the array write throw,
                    // which the outer catch turns into the 1 by 1 result.
                    Match m = Regex.Match(item, @"\[Channel(?<ch>\d)\]");
                    if (m.Success)
                    {
                        ch = int.Parse(m.Groups["ch"].Value) - 1;
                    }
                    else if (item.StartsWith("Volts/div = "))
                    {
                        // Example: "Volts/div = 500mV" leaves "500mV", which ToDecimalParse turns
                        // into 0.5.
                        string volts_div = item.Replace("Volts/div = ", "");
                        vdiv[ch] = ToDecimalParse(volts_div, out rslt);
                    }
                    else if (item.StartsWith("Offset = "))
                    {
                        string item_offset = item.Replace("Offset = ", "");
                        offset[ch] = ToDecimalParse(item_offset, out rslt);
                    }
                    else if (item.StartsWith("Waveform = "))
                    {
                        if (item.Replace("Waveform = ", "") == "Available")
                        {
                            flgWaveform[ch] = true;
                        }
                        else
                        {
                            flgWaveform[ch] = false;
                        }
                    }
                    else if (item.StartsWith("Time/div = ")) {                // 同じ値が何度も取得されるので、最後の値で決定する
                        string time_div = item.Replace("Time/div = ", "");
                        hdiv = ToDecimalParse(time_div, out rslt);
                    }
                    else if (item.StartsWith("Memory Length = ")) {           // 全てのCH共通の値
                        string item_memory_length = item.Replace("Memory Length = ", "");
                        memory_length = ToDecimalParse(item_memory_length, out rslt);
                    }
                    else if (item.StartsWith("Sampling = ")) {                 // 全てのCH共通の値
                        string item_sampling = item.Replace("Sampling = ", "");
                        sampling = ToDecimalParse(item_sampling, out rslt);
                    }
                    else if (item.StartsWith("Delay = ")) {                    // 全てのCH共通の値
                        string item_delay = item.Replace("Delay = ", "");
                        delay = ToDecimalParse(item_delay, out rslt);
                    }
                    // rslt changes only in the parse branches, so a tag or unrecognised entry is
                    // checked against the previous parse, or against the DTINF? query's true
                    // result for the first entry.
                    if (!rslt)
                    {
                        return errorFunction("ERROR DTINF Parse");
                    }
                }

                //
                // 波形有無の条件判定
                //
                if (Array.IndexOf(flgWaveform, true) < 0)  //   false以外無しなら終了
                {
                    return errorFunction("All CH Unavailable");
                }

                decimal[] probe = new decimal[numChannels];
                // Expects a reply such as "AUTO,10". When it doesn't match, that channel's probe
                // factor stays 0, and calcvolt multiplies 0 into every sample.
                Regex regex = new Regex(@"(?<setting>AUTO|MANUAL),(?<probe>\d+)");
                for (int channel = 0; channel < numChannels; channel++)
                {
                    rslt = SendQuery(string.Format("C{0}:PROBE?", channel + 1), out response);
                    if (!rslt)
                    {
                        return errorFunction("ERROR PROBE");
                    }
                    Match m = regex.Match(response);
                    if (m.Success)
                    {
                        probe[channel] = decimal.Parse(m.Groups["probe"].Value);
                    }
                }

                //
                // 波形データ取得データ数取得
                //
                decimal[] ch_datasize = new decimal[numChannels];
                // The first pass asks each available channel for memory_length points and records
                // the count the scope reports back through DTPOINTS?. A reply that is not a plain
                // number makes decimal.Parse throw into the outer catch.
                for (int i = 0; i < flgWaveform.Length; i++)                        // 波形有無の確認
                {
                    if (flgWaveform[i])
                    {
                        rslt = SendCommand(string.Format("WAVESRC CH{0}", i + 1));  // 波形の読み取りソース
                        rslt = SendQuery("*OPC?", out response);                    // 波形の読み取りソース無応答対策
                        if (!rslt)
                        {
                            return errorFunction("ERROR WAVESRC");
                        }

                        rslt = SendCommand("DTSTART 0");                            // 波形読み取りの開始点
                        if (!rslt)
                        {
                            return errorFunction("ERROR DTSTART");
                        }
                        rslt = SendQuery("*OPC?", out response);                    // 無応答コマンドのオペレーションコンプリート
                        if (!rslt)
                        {
                            return errorFunction("ERROR DTSTART OPC");
                        }

                        rslt = SendCommand(string.Format("DTPOINTS {0}", memory_length));     //波形読み取りのポイント数
                        if (!rslt)
                        {
                            return errorFunction("ERROR DTPOINTS");
                        }
                        rslt = SendQuery("DTPOINTS?", out response);                // 設定した波形読み取りポイント数の取得
                        if (!rslt)
                        {
                            return errorFunction("ERROR DTPOINTS");
                        }
                        ch_datasize[i] = decimal.Parse(response);                   // 受信データ数格納
                    }
                }
                
                //
                //指定波形取得数設定と確認
                //
                memory_length = ch_datasize.Max();                                  //取得全チャンネル中の最大データ数
                rslt = SendCommand("DTFORM WORD");                                  // 出力フォーマットをWORDに設定
                if (!rslt)
                {
                    return errorFunction("ERROR DTFORM");
                }
                rslt = SendQuery("*OPC?", out response);                            // 無応答コマンドのオペレーションコンプリート
                if (!rslt)
                {
                    return errorFunction("ERROR DTFORM OPC");
                }

                // calcvolt relies on this high-byte-first order when it decides whether to swap
                // each byte pair.
                rslt = SendCommand("DTBORD H/L");                                   // 出力バイトオーダをHigher/Lower に設定
                if (!rslt)
                {
                    return errorFunction("ERROR DTBORD");
                }
                rslt = SendQuery("*OPC?", out response);                            // 無応答コマンドのオペレーションコンプリート
                if (!rslt)
                {
                    return errorFunction("ERROR DTBORD OPC");
                }

                //指定波形点数
                if (memory_length > 15000050)
                    return errorFunction("ERROR Over Memory Size");

                //
                //データ取得と演算
                //
                if (withTimes)
                {
                    waveform = new double[numChannels + 1, (int)memory_length];     // ch[0] is Times
                    decimal times;
                    // timeWidth is the number of samples across 12 horizontal divisions. Example:
                    // with sampling 1e6 and hdiv 0.001 it is 12000 samples, sampleInterval is
                    // 1e-6, and firstTime is (12001)/-2 × 1e-6 = -0.0060005 minus delay. A
                    // sampling of 0 makes the division throw into the outer catch.
                    decimal timeWidth = (sampling * (12 * hdiv));
                    decimal sampleInterval = 1 / sampling;
                    decimal firstTime = (timeWidth + 1) / -2 * sampleInterval - delay;
                    for(int i=0; i < memory_length; i++)
                    {
                        times = firstTime + (decimal)i * sampleInterval;
                        waveform[0, i] = (double)times;
                    }
                }
                else
                {
                    waveform = new double[numChannels, (int)memory_length];
                }
                // The second pass selects each available channel again and sends the shared
                // maximum count before DTWAVE?, so every channel is read with that count rather
                // than the count from the first pass.
                for (int i = 0; i < numChannels; i++)
                {
                    if (flgWaveform[i])
                    {
                        rslt = SendCommand(string.Format("WAVESRC CH{0}", i + 1));          // 波形の読み取りソース
                        if (!rslt)
                        {
                        return errorFunction("ERROR WAVESRC");
                        }
                        rslt = SendQuery("*OPC?", out response);                            // 波形の読み取りソース無応答対策
                        if (!rslt)
                        {
                            return errorFunction("ERROR WAVESRC OPC");
                        }
                        rslt = SendCommand(string.Format("DTPOINTS {0}", (int)memory_length));        //波形読み取りのポイント数 取得全チャンネル中の最大データ数
                        if (! rslt){
                            return errorFunction("ERROR DTPOINTS");
                        }
                        rslt = SendQuery("DTPOINTS?", out response);                        // 設定した波形読み取りポイント数の取得
                        if (!rslt)
                        {
                            return errorFunction("ERROR DTPOINTS OPC");
                        }

                        // The reply is an IEEE 488.2 block that the interface parses. null means
                        // the header or the transfer failed.
                        byte[] buffer = SendQuery("DTWAVE?");                               // 波形データ要求と受信
                        if (buffer == null)
                        {
                            return errorFunction("ERROR DTWAVE");
                        }
                        rslt = SendQuery("*OPC?", out response);                            // 無応答コマンドのオペレーションコンプリート
                        if (!rslt)
                        {
                            return errorFunction("ERROR DTWAVE OPC");
                        }
                        // An empty block is skipped, so that channel's row stays at zero.
                        if (buffer.Length != 0)
                        {
                            if (withTimes) {
                                // With times, row 0 holds the times, so channel i goes into row i
                                // + 1.
                                rslt = calcvolt(ref buffer, vdiv[i], offset[i], probe[i], ref waveform, i + 1);     //演算に時間軸が挿入される
                            }else{
                                rslt = calcvolt(ref buffer, vdiv[i], offset[i], probe[i], ref waveform, i);         //演算
                            }

                            if (!rslt)
                            {
                                return errorFunction("ERROR Calc Volts");
                            }
                       }
                    }
                }
                return waveform;
            } catch (SystemException) {
            } finally {
                // Runs on every exit, including the error returns. A scope that was already
                // stopped before the call is left stopped.
                if ((trigStat != "STOP") && IsOpen) {                   //  trigStat は , STOP,AUTO, WAIT, DATA, READY 
                    SendCommand("RUN");
                    rslt = SendQuery("*OPC?", out response);                // RUN前のレスポンスを回避
                }
            }

            // Reached only after a caught SystemException, once the finally block has run.
            return new double[1, 1];
        }
        //2バイトごとに区切り、ホストがリトルエンディアンの場合はバイト順を反転
        private bool calcvolt(ref byte[] data, decimal vdiv, decimal offset, decimal probe, ref double[,] result, int ch)
        {
            // Each sample is the signed 16-bit value times vdiv divided by 65536, minus offset,
            // times probe, stored at column j/2 of row ch. Example: bytes 0x40 0x00 give 16384,
            // and with vdiv 1, offset 0 and probe 10 that is 0.25 × 10 = 2.5.
            byte[] temp = new byte[2];
            decimal code;
            decimal w = 65536.0M;

            try {
                for (int j = 0; j < data.Length; j += 2)
                {
                    temp[0] = data[j];
                    temp[1] = data[j + 1];
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(temp);
                    }
                    code = ((decimal)BitConverter.ToInt16(temp, 0) * vdiv / w - offset) * probe;
                    result[ch, j / 2] = (double)code;
               }
                return true;
            } catch (ArgumentNullException) {
            } catch (ArgumentOutOfRangeException) { }
            return false;
        }

        /// <summary>
        /// Scales the parsed number by multiplying or dividing by 10 once per unit of the exponent,
        /// so the work stays in decimal. Example: "500m" parses to 500 with exponent -3 and is
        /// divided three times to 0.5. A string with no match, or a parse error, sets rslt to false
        /// and returns 0.
        /// </summary>
        private decimal ToDecimalParse(string numStr, out bool rslt)
        {
            try
            {
                Regex re = new Regex(this.m_numRegexPattern);
                Match m = re.Match(numStr);
                if (!m.Success)
                {
                    rslt = false;
                    return 0.0m;
                }

                string suffix = m.Groups["suffix"].Value;
                // The suffix group is either one prefix letter or empty, and each of those is a
                // key in m_suffix, so this lookup finds an entry.
                int exp = this.m_suffix[suffix];
                // The invariant culture reads the dot as the decimal separator on any host locale.
                // A num such as "1.2.3" fails to parse here and lands in the catch.
                decimal rtn = decimal.Parse(m.Groups["num"].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                for (int i = 0; i < Math.Abs(exp); i++)
                {
                    if (exp < 0)    //atto以下
                    {
                        rtn /= 10;
                    }
                    else    //kiro以上
                    {
                        rtn *= 10;
                    }
                }
                rslt = true;
                return rtn;
            }
            catch(SystemException)
            {
            }
            rslt = false;
            return 0.0m;
        }

        /// <summary>
        /// 失敗時リターン文字列設定
        /// </summary>
        /// <param name="errorStr"></param>
        /// <returns></returns>
        private double[,] errorFunction(string errorStr){
            // errorStr is not used, and every caller gets the same kind of fresh 1 by 1 array
            // filled with zero.
            return new double[1, 1];
        }

    }
}
