/*
 * Fills an I/O object's two parallel string lists with title and command pairs chosen by the
 * object's module ID, and reports whether that ID was one of the twenty-three IDs it knows. All
 * the work is one switch over io.module.ID. Each case appends its own fixed run of pairs and then
 * sets io.hasDCONCmdList. Nothing is computed: every command text is a literal, so changing a
 * module's list means editing its case. Entries are appended to whatever the lists already hold,
 * so the caller decides whether they start empty.
 */
namespace LANNOTRA
{
    /// <summary>
    /// Has no fields of its own. All the state it touches lives on the CIO passed in, so nothing is
    /// kept between calls inside this class.
    /// </summary>
    public static class DCONCmdList
    {
        #region LoadDCONCmd
        /// <summary>
        /// 載入DCON指令至各模組的DCONCmdList
        /// </summary>
        public static bool LoadDCONCmd(CIO io)
        {
            // Starts true and only the default branch turns it false, so the result is true
            // exactly when one of the named cases ran and appended its entries.
            bool known = true;
            // The ID is compared by ordinal, case-sensitive string equality, so "tr5" or "7017z"
            // falls to default. A null ID also matches no case and reaches default. A null io or
            // io.module throws here, before any entry is added. Calling the method twice on one
            // object appends every entry again, because no case clears either list first.
            switch (io.module.ID)
            {
                // 7003 gets range pairs and input reads for eight channels, CH0 to CH7. Alarm
                // limits and alarm-latch clears cover only CH0 to CH3. It also gets a
                // multi-function output, a power-on/safe value, a response delay, alarm
                // enable/disable and the watchdog group.
                case "7003":
                    // Each title Add is followed by exactly one command Add. That keeps both lists
                    // the same length and makes dconTitleList[i] the name of dconCmdList[i].
                    // Adding, removing or moving a call on one side only shifts every later
                    // pairing in the case by one.
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    // Every case opens with the same four titles in the same order:
                    // GET_MODULE_NAME ($00M), GET_MODULE_FIRMWARE ($00F), GET_MODULE_CONFIG ($002)
                    // and SET_MODULE_CONFIG. So indexes 0 to 3 name the same actions whatever
                    // module matched, and only the SET_MODULE_CONFIG text differs between cases.
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    // SET_MODULE_CONFIG is the only title whose command starts with %, followed by
                    // a ten-character literal fixed per case. Several cases share one value: 7003,
                    // 7017Z and 7019Z all use this one. No part of it is taken from the module ID.
                    io.dconCmdList.Add("%0001000700"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    // The protocol get and set differ only by the trailing 1 on the set. 7017F,
                    // 7021 and GPS721 add neither, so in those three cases index 4 already holds a
                    // module-specific entry instead of GET_MODULE_PROTOCOL.
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("OUTPUT_MFDO");
                    // The output value is the last two characters after @00DO. 7026 and tAD4P2C2
                    // use the same stem with 07 and 00. 7080D uses the stem as SET_CF_DO_OUTPUT
                    // (03) and 7088 as OUTPUT_PWM (80).
                    io.dconCmdList.Add("@00DO0F");

                    io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
                    // The set is the get's stem with digit 5 plus a literal tail. Here the tail is
                    // FF; it is 3F in 7015 and 7026, 0F in tAD4P2C2, FFFF in 701816, 03FF in 7019Z
                    // and 0FFFFF in 7017Z.
                    io.dconCmdList.Add("$005FF");

                    io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
                    // The same text $006 is READ_CH0_LAST_AO in 7021, which has no enable pair. A
                    // command string alone does not say what it does; the title beside it does.
                    io.dconCmdList.Add("$006");

                    io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
                    // Range sets follow $007C<channel>R<code> and their reads $008C<channel>, with
                    // the channel as one hex digit matching the CHn in the title. Each case with
                    // range entries writes one code to all its channels: 07 here, 23 in 7015, 09
                    // in 7017Z and tAD4P2C2, 0F in 7019Z, 08 in 7026 and 60 in tTH8.
                    io.dconCmdList.Add("$007C0R07");

                    io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
                    io.dconCmdList.Add("$008C0");

                    // AI
                    io.dconTitleList.Add("SET_CH0_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    // An alarm-limit set carries a signed value with fixed decimals before
                    // C<channel>: +20.000 high and +04.000 low for CH0 to CH3 here. tAD4P2C2 uses
                    // a different width (+5.0000), so the value layout belongs to each case and is
                    // not shared.
                    io.dconCmdList.Add("@00HI+20.000C0");

                    io.dconTitleList.Add("GET_CH0_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    // A read drops the value, swaps HI for RH (or LO for RL) and keeps the set's
                    // C<channel> suffix, so a channel's set and read end in the same two
                    // characters.
                    io.dconCmdList.Add("@00RHC0");

                    io.dconTitleList.Add("SET_CH0_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00LO+04.000C0");

                    io.dconTitleList.Add("GET_CH0_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RLC0");

                    io.dconTitleList.Add("SET_CH1_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    io.dconCmdList.Add("@00HI+20.000C1");

                    io.dconTitleList.Add("GET_CH1_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RHC1");

                    io.dconTitleList.Add("SET_CH1_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00LO+04.000C1");

                    io.dconTitleList.Add("GET_CH1_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RLC1");

                    // The CH1 range pair comes only after all the CH0 and CH1 alarm limits. List
                    // position here follows the order of the Add calls, not channel number, so
                    // code that uses positions sees this layout as written.
                    io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
                    io.dconCmdList.Add("$007C1R07");

                    io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
                    io.dconCmdList.Add("$008C1");

                    // CH2 to CH7 range pairs repeat the CH0 form. The only link between the CHn in
                    // a title and the digit after C in its command is the literal text, so the two
                    // must be edited together.
                    io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
                    io.dconCmdList.Add("$007C2R07");

                    io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
                    io.dconCmdList.Add("$008C2");

                    io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
                    io.dconCmdList.Add("$007C3R07");

                    io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
                    io.dconCmdList.Add("$008C3");

                    io.dconTitleList.Add("SET_CH4_INPUT_RANGE");
                    io.dconCmdList.Add("$007C4R07");

                    io.dconTitleList.Add("GET_CH4_INPUT_RANGE");
                    io.dconCmdList.Add("$008C4");

                    io.dconTitleList.Add("SET_CH5_INPUT_RANGE");
                    io.dconCmdList.Add("$007C5R07");

                    io.dconTitleList.Add("GET_CH5_INPUT_RANGE");
                    io.dconCmdList.Add("$008C5");

                    io.dconTitleList.Add("SET_CH6_INPUT_RANGE");
                    io.dconCmdList.Add("$007C6R07");

                    io.dconTitleList.Add("GET_CH6_INPUT_RANGE");
                    io.dconCmdList.Add("$008C6");

                    io.dconTitleList.Add("SET_CH7_INPUT_RANGE");
                    io.dconCmdList.Add("$007C7R07");

                    io.dconTitleList.Add("GET_CH7_INPUT_RANGE");
                    io.dconCmdList.Add("$008C7");

                    // CH2 and CH3 alarm limits are placed after all eight range pairs, so this
                    // case's alarm-limit entries form two separate runs in the list.
                    io.dconTitleList.Add("SET_CH2_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    io.dconCmdList.Add("@00HI+20.000C2");

                    io.dconTitleList.Add("GET_CH2_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RHC2");
                    // The blank line is missing between this pair and the one before. Only the
                    // order of calls matters, so the pairing is unaffected.
                    io.dconTitleList.Add("SET_CH2_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00LO+04.000C2");

                    io.dconTitleList.Add("GET_CH2_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RLC2");

                    io.dconTitleList.Add("SET_CH3_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    io.dconCmdList.Add("@00HI+20.000C3");

                    io.dconTitleList.Add("GET_CH3_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RHC3");
                    io.dconTitleList.Add("SET_CH3_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00LO+04.000C3");

                    io.dconTitleList.Add("GET_CH3_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RLC3");
                    // A blank line separates this title Add from its command Add, but they are
                    // still consecutive calls, so the pair stays aligned.
                    io.dconTitleList.Add("SET_MF_DO_POWERON_SAFE_VALUE");

                    // The MF DO power-on/safe value set here appends the four-character 0F0F to
                    // ~005. 7026 appends 0707, and tAD4P2C2 and tDA1P1R1 append 0000. The read
                    // ~004 is the same in all four.
                    io.dconCmdList.Add("~0050F0F");

                    io.dconTitleList.Add("READ_MF_DO_POWERON_SAFE_VALUE");
                    io.dconCmdList.Add("~004");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    // A response-delay set appends a two-character value to ~00RD and the read is
                    // the bare ~00RD. Values are per case: 19 here, in 7019Z, 7026 and tDA1P1R1;
                    // 02 in 7015; 0F in 701816 and 7028; 05 in 7088, tR5 and most other t-prefixed
                    // cases.
                    io.dconCmdList.Add("~00RD19");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    io.dconTitleList.Add("SET_DISABLE_AI_ALARM");
                    // In this case alarm disable and enable carry no channel suffix. 7026 and
                    // tAD4P2C2 append C<channel> to the same @00DA and @00EAL stems and give each
                    // channel its own title.
                    io.dconCmdList.Add("@00DA");

                    io.dconTitleList.Add("SET_ENABLE_AI_ALARM_MODE");
                    io.dconCmdList.Add("@00EAL");

                    io.dconTitleList.Add("CLEAR_CH0_HIGH_ALARM_LATCH");
                    // Latch clears use CH for high and CL for low, then C<channel>. The run covers
                    // CH0 to CH3, the channels with alarm limits here, not all eight inputs.
                    io.dconCmdList.Add("@00CHC0");

                    io.dconTitleList.Add("CLEAR_CH1_HIGH_ALARM_LATCH");
                    io.dconCmdList.Add("@00CHC1");

                    io.dconTitleList.Add("CLEAR_CH2_HIGH_ALARM_LATCH");
                    io.dconCmdList.Add("@00CHC2");

                    io.dconTitleList.Add("CLEAR_CH3_HIGH_ALARM_LATCH");
                    io.dconCmdList.Add("@00CHC3");

                    io.dconTitleList.Add("CLEAR_CH0_LOW_ALARM_LATCH");
                    io.dconCmdList.Add("@00CLC0");

                    io.dconTitleList.Add("CLEAR_CH1_LOW_ALARM_LATCH");
                    io.dconCmdList.Add("@00CLC1");

                    io.dconTitleList.Add("CLEAR_CH2_LOW_ALARM_LATCH");
                    io.dconCmdList.Add("@00CLC2");

                    io.dconTitleList.Add("CLEAR_CH3_LOW_ALARM_LATCH");
                    io.dconCmdList.Add("@00CLC3");

                    io.dconTitleList.Add("READ_SIMPLE_AI_ALARM_DIO_STATUS");
                    // The same @00DI text is READ_CF_ALARM_DO_STATUS in 7080D and
                    // READ_PWM_DIO_STATUS in 7088. In 7026 it appears under two titles within one
                    // case.
                    io.dconCmdList.Add("@00DI");

                    io.dconTitleList.Add("READ_CH0_AI");
                    // An input read is #, 00, then one hex digit for the channel, so #007 is CH7.
                    // 7017Z writes two digits instead (#0013 for CH19), a number one hex digit
                    // could not hold.
                    io.dconCmdList.Add("#000");

                    io.dconTitleList.Add("READ_CH1_AI");
                    io.dconCmdList.Add("#001");

                    io.dconTitleList.Add("READ_CH2_AI");
                    io.dconCmdList.Add("#002");

                    io.dconTitleList.Add("READ_CH3_AI");
                    io.dconCmdList.Add("#003");

                    io.dconTitleList.Add("READ_CH4_AI");
                    io.dconCmdList.Add("#004");

                    io.dconTitleList.Add("READ_CH5_AI");
                    io.dconCmdList.Add("#005");

                    io.dconTitleList.Add("READ_CH6_AI");
                    io.dconCmdList.Add("#006");

                    io.dconTitleList.Add("READ_CH7_AI");
                    io.dconCmdList.Add("#007");

                    io.dconTitleList.Add("READ_ALARM_DO_ON");
                    // READ_ALARM_DO_ON and READ_SIMPLE_AI_ALARM_DIO_STATUS reappear unchanged in
                    // 7026 and tAD4P2C2, the other cases with simple AI alarms.
                    io.dconCmdList.Add("@00RAO");

                    io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                    // The five entries from here to HOST_OK have identical text and order in every
                    // case that has them. 7015, 7017F, 7017Z, 701816, 7019Z, 7052, 7080D, tP8 and
                    // tTH8 add none of them.
                    io.dconCmdList.Add("~002");

                    io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~0030FA");

                    io.dconTitleList.Add("READ_WDT_STATUS");
                    io.dconCmdList.Add("~000");

                    io.dconTitleList.Add("CLEAR_WDT_ALARM");
                    io.dconCmdList.Add("~001");

                    io.dconTitleList.Add("HOST_OK");
                    // HOST_OK is the only command text in this method without 00 right after its
                    // leading symbol; every other string, including the other watchdog entries,
                    // has it.
                    io.dconCmdList.Add("~**");

                    // Set after this case's entries, so once the method returns a true flag comes
                    // with a filled list. Setting it to true is the only change any case makes to
                    // the flag.
                    io.hasDCONCmdList = true;
                    break;

                // 7015 has six channels, CH0 to CH5, each with a range pair, a temperature-offset
                // pair and an input read, plus the channel-enable and response-delay pairs. It
                // adds no alarm, output or watchdog entry.
                case "7015":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001000600"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$0053F");

                    io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$006");

                    io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
                    // Code 23 is written separately to each of the six channels. There is no
                    // shared constant behind them, so changing the code for one channel means
                    // editing only that literal.
                    io.dconCmdList.Add("$007C0R23");

                    io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
                    io.dconCmdList.Add("$008C0");

                    io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
                    io.dconCmdList.Add("$007C1R23");

                    io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
                    io.dconCmdList.Add("$008C1");

                    io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
                    io.dconCmdList.Add("$007C2R23");

                    io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
                    io.dconCmdList.Add("$008C2");

                    io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
                    io.dconCmdList.Add("$007C3R23");

                    io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
                    io.dconCmdList.Add("$008C3");

                    io.dconTitleList.Add("SET_CH4_INPUT_RANGE");
                    io.dconCmdList.Add("$007C4R23");

                    io.dconTitleList.Add("GET_CH4_INPUT_RANGE");
                    io.dconCmdList.Add("$008C4");

                    io.dconTitleList.Add("SET_CH5_INPUT_RANGE");
                    io.dconCmdList.Add("$007C5R23");

                    io.dconTitleList.Add("GET_CH5_INPUT_RANGE");
                    io.dconCmdList.Add("$008C5");

                    io.dconTitleList.Add("SET_CH0_TEMPERATURE_OFFSET");
                    // An offset set follows @00A2C<channel>T<value> and its read @00A3C<channel>.
                    // This case writes T00 on each channel; 7019Z writes TFF (TFE on CH5) and tTH8
                    // writes T01.
                    io.dconCmdList.Add("@00A2C0T00"); //20111202

                    io.dconTitleList.Add("GET_CH0_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C0");

                    io.dconTitleList.Add("SET_CH1_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C1T00"); //20111202

                    io.dconTitleList.Add("GET_CH1_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C1");

                    io.dconTitleList.Add("SET_CH2_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C2T00"); //20111202

                    io.dconTitleList.Add("GET_CH2_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C2");

                    io.dconTitleList.Add("SET_CH3_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C3T00"); //20111202

                    io.dconTitleList.Add("GET_CH3_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C3");

                    io.dconTitleList.Add("SET_CH4_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C4T00"); //20111202

                    io.dconTitleList.Add("GET_CH4_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C4");

                    io.dconTitleList.Add("SET_CH5_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C5T00"); //20111202

                    io.dconTitleList.Add("GET_CH5_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C5");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD02");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    // The six input reads are the last entries here, so the final six indexes of a
                    // 7015 list are the CH0 to CH5 reads in order.
                    io.dconTitleList.Add("READ_CH0_AI");
                    io.dconCmdList.Add("#000");

                    io.dconTitleList.Add("READ_CH1_AI");
                    io.dconCmdList.Add("#001");

                    io.dconTitleList.Add("READ_CH2_AI");
                    io.dconCmdList.Add("#002");

                    io.dconTitleList.Add("READ_CH3_AI");
                    io.dconCmdList.Add("#003");

                    io.dconTitleList.Add("READ_CH4_AI");
                    io.dconCmdList.Add("#004");

                    io.dconTitleList.Add("READ_CH5_AI");
                    io.dconCmdList.Add("#005");

                    io.hasDCONCmdList = true;
                    break;

                // The smallest analogue case. After the four common entries it adds only the
                // channel-enable pair and eight reads, fourteen entries in all, with no protocol,
                // range or alarm commands.
                case "7017F":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001080720"); //20111202

                    io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$005FF");

                    io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$006");

                    // These reads are #000 to #007, the same text 7003 uses for READ_CH0_AI to
                    // READ_CH7_AI.
                    io.dconTitleList.Add("READ_CH0_AI");
                    io.dconCmdList.Add("#000");

                    io.dconTitleList.Add("READ_CH1_AI");
                    io.dconCmdList.Add("#001");

                    io.dconTitleList.Add("READ_CH2_AI");
                    io.dconCmdList.Add("#002");

                    io.dconTitleList.Add("READ_CH3_AI");
                    io.dconCmdList.Add("#003");

                    io.dconTitleList.Add("READ_CH4_AI");
                    io.dconCmdList.Add("#004");

                    io.dconTitleList.Add("READ_CH5_AI");
                    io.dconCmdList.Add("#005");

                    io.dconTitleList.Add("READ_CH6_AI");
                    io.dconCmdList.Add("#006");

                    io.dconTitleList.Add("READ_CH7_AI");
                    io.dconCmdList.Add("#007");

                    io.hasDCONCmdList = true;
                    break;

                // The widest input case: twenty channels, CH0 to CH19, each with a range pair and
                // a read, plus a single-ended pair. Channel numbers here are two hex digits, so
                // CH10 is 0A and CH16 is 10.
                case "7017Z":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001000700"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
                    // The enable tail here is 0FFFFF, six characters, the longest of any case. The
                    // get stays $006.
                    io.dconCmdList.Add("$0050FFFFF");

                    io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$006");

                    io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
                    // The channel field is two characters wide, $007C00R09 for CH0 where other
                    // cases write $007C0R.. . The read $008C00 uses the same width, so a channel's
                    // set and read carry the same two digits.
                    io.dconCmdList.Add("$007C00R09");

                    io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
                    io.dconCmdList.Add("$008C00");

                    io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
                    io.dconCmdList.Add("$007C01R09");

                    io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
                    io.dconCmdList.Add("$008C01");

                    io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
                    io.dconCmdList.Add("$007C02R09");

                    io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
                    io.dconCmdList.Add("$008C02");

                    io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
                    io.dconCmdList.Add("$007C03R09");

                    io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
                    io.dconCmdList.Add("$008C03");

                    io.dconTitleList.Add("SET_CH4_INPUT_RANGE");
                    io.dconCmdList.Add("$007C04R09");

                    io.dconTitleList.Add("GET_CH4_INPUT_RANGE");
                    io.dconCmdList.Add("$008C04");

                    io.dconTitleList.Add("SET_CH5_INPUT_RANGE");
                    io.dconCmdList.Add("$007C05R09");

                    io.dconTitleList.Add("GET_CH5_INPUT_RANGE");
                    io.dconCmdList.Add("$008C05");

                    io.dconTitleList.Add("SET_CH6_INPUT_RANGE");
                    io.dconCmdList.Add("$007C06R09");

                    io.dconTitleList.Add("GET_CH6_INPUT_RANGE");
                    io.dconCmdList.Add("$008C06");

                    io.dconTitleList.Add("SET_CH7_INPUT_RANGE");
                    io.dconCmdList.Add("$007C07R09");

                    io.dconTitleList.Add("GET_CH7_INPUT_RANGE");
                    io.dconCmdList.Add("$008C07");

                    io.dconTitleList.Add("SET_CH8_INPUT_RANGE");
                    io.dconCmdList.Add("$007C08R09");

                    io.dconTitleList.Add("GET_CH8_INPUT_RANGE");
                    io.dconCmdList.Add("$008C08");

                    io.dconTitleList.Add("SET_CH9_INPUT_RANGE");
                    io.dconCmdList.Add("$007C09R09");

                    io.dconTitleList.Add("GET_CH9_INPUT_RANGE");
                    io.dconCmdList.Add("$008C09");

                    io.dconTitleList.Add("SET_CH10_INPUT_RANGE");
                    // CH10 is 0A: ten in hex is A, padded to two digits. Up to CH15 (0F) only the
                    // second digit changes.
                    io.dconCmdList.Add("$007C0AR09");

                    io.dconTitleList.Add("GET_CH10_INPUT_RANGE");
                    io.dconCmdList.Add("$008C0A");

                    io.dconTitleList.Add("SET_CH11_INPUT_RANGE");
                    io.dconCmdList.Add("$007C0BR09");

                    io.dconTitleList.Add("GET_CH11_INPUT_RANGE");
                    io.dconCmdList.Add("$008C0B");

                    io.dconTitleList.Add("SET_CH12_INPUT_RANGE");
                    io.dconCmdList.Add("$007C0CR09");

                    io.dconTitleList.Add("GET_CH12_INPUT_RANGE");
                    io.dconCmdList.Add("$008C0C");

                    io.dconTitleList.Add("SET_CH13_INPUT_RANGE");
                    io.dconCmdList.Add("$007C0DR09");

                    io.dconTitleList.Add("GET_CH13_INPUT_RANGE");
                    io.dconCmdList.Add("$008C0D");

                    io.dconTitleList.Add("SET_CH14_INPUT_RANGE");
                    io.dconCmdList.Add("$007C0ER09");

                    io.dconTitleList.Add("GET_CH14_INPUT_RANGE");
                    io.dconCmdList.Add("$008C0E");

                    io.dconTitleList.Add("SET_CH15_INPUT_RANGE");
                    io.dconCmdList.Add("$007C0FR09");

                    io.dconTitleList.Add("GET_CH15_INPUT_RANGE");
                    io.dconCmdList.Add("$008C0F");

                    io.dconTitleList.Add("SET_CH16_INPUT_RANGE");
                    // C10 is sixteen in hex, so this is CH16, not CH10 (which is C0A above). In
                    // the same way CH19 is 13, one sixteen plus three.
                    io.dconCmdList.Add("$007C10R09");

                    io.dconTitleList.Add("GET_CH16_INPUT_RANGE");
                    io.dconCmdList.Add("$008C10");

                    io.dconTitleList.Add("SET_CH17_INPUT_RANGE");
                    io.dconCmdList.Add("$007C11R09");

                    io.dconTitleList.Add("GET_CH17_INPUT_RANGE");
                    io.dconCmdList.Add("$008C11");

                    io.dconTitleList.Add("SET_CH18_INPUT_RANGE");
                    io.dconCmdList.Add("$007C12R09");

                    io.dconTitleList.Add("GET_CH18_INPUT_RANGE");
                    io.dconCmdList.Add("$008C12");

                    io.dconTitleList.Add("SET_CH19_INPUT_RANGE");
                    io.dconCmdList.Add("$007C13R09");

                    io.dconTitleList.Add("GET_CH19_INPUT_RANGE");
                    io.dconCmdList.Add("$008C13");

                    io.dconTitleList.Add("SET_17Z_SINGLE_ENDED");
                    // The single-ended pair uses an S after @00, with the set appending 1 and the
                    // read left bare. No other case has these titles, though 7080D's
                    // SET_CH1_CF_ALARM_VALUE also begins @00S.
                    io.dconCmdList.Add("@00S1");

                    io.dconTitleList.Add("READ_17Z_SINGLE_ENDED");
                    io.dconCmdList.Add("@00S");

                    io.dconTitleList.Add("READ_CH0_AI");
                    // Reads here are # and 00 followed by the two-digit channel, so #0000 is CH0
                    // and #0013 is CH19. Cases with one-digit channels write CH1 as #001, which
                    // differs from this case's #0001.
                    io.dconCmdList.Add("#0000"); //20111202

                    io.dconTitleList.Add("READ_CH1_AI");
                    io.dconCmdList.Add("#0001"); //20111202

                    io.dconTitleList.Add("READ_CH2_AI");
                    io.dconCmdList.Add("#0002"); //20111202

                    io.dconTitleList.Add("READ_CH3_AI");
                    io.dconCmdList.Add("#0003"); //20111202

                    io.dconTitleList.Add("READ_CH4_AI");
                    io.dconCmdList.Add("#0004"); //20111202

                    io.dconTitleList.Add("READ_CH5_AI");
                    io.dconCmdList.Add("#0005"); //20111202

                    io.dconTitleList.Add("READ_CH6_AI");
                    io.dconCmdList.Add("#0006"); //20111202

                    io.dconTitleList.Add("READ_CH7_AI");
                    io.dconCmdList.Add("#0007"); //20111202

                    io.dconTitleList.Add("READ_CH8_AI");
                    io.dconCmdList.Add("#0008"); //20111202

                    io.dconTitleList.Add("READ_CH9_AI");
                    io.dconCmdList.Add("#0009"); //20111202

                    io.dconTitleList.Add("READ_CH10_AI");
                    // #000A is CH10 here, while 701816 writes its READ_CH10_AI as #00A. Only the
                    // channel width differs.
                    io.dconCmdList.Add("#000A"); //20111202

                    io.dconTitleList.Add("READ_CH11_AI");
                    io.dconCmdList.Add("#000B"); //20111202

                    io.dconTitleList.Add("READ_CH12_AI");
                    io.dconCmdList.Add("#000C"); //20111202

                    io.dconTitleList.Add("READ_CH13_AI");
                    io.dconCmdList.Add("#000D"); //20111202

                    io.dconTitleList.Add("READ_CH14_AI");
                    io.dconCmdList.Add("#000E"); //20111202

                    io.dconTitleList.Add("READ_CH15_AI");
                    io.dconCmdList.Add("#000F"); //20111202

                    io.dconTitleList.Add("READ_CH16_AI");
                    // #0010 is CH16 (hex 10), not CH10. Next to #0001 for CH1, the two differ only
                    // in digit position.
                    io.dconCmdList.Add("#0010"); //20111202

                    io.dconTitleList.Add("READ_CH17_AI");
                    io.dconCmdList.Add("#0011"); //20111202

                    io.dconTitleList.Add("READ_CH18_AI");
                    io.dconCmdList.Add("#0012"); //20111202

                    io.dconTitleList.Add("READ_CH19_AI");
                    io.dconCmdList.Add("#0013"); //20111202

                    io.hasDCONCmdList = true;
                    break;

                // 701816 has sixteen channels, CH0 to CH15, each with a CJC offset pair and an
                // input read, plus CJC enable, module CJC offset, response delay and a CJC
                // temperature read. It has no range pairs, and channel numbers are one hex digit
                // up to F.
                case "701816":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%00010E0600"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$005FFFF");

                    io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$006");

                    io.dconTitleList.Add("SET_CJC_ENABLE_STATUS");
                    // The CJC enable set appends 1 to ~00C and the read is the bare ~00C. 7019Z
                    // has the same pair.
                    io.dconCmdList.Add("~00C1");

                    io.dconTitleList.Add("GET_CJC_ENABLE_STATUS");
                    io.dconCmdList.Add("~00C");

                    io.dconTitleList.Add("SET_CH0_CJC_OFFSET");
                    // A per-channel CJC offset set follows $009<sign><four characters>C<channel>
                    // and its read $009C<channel>. CH0 to CH7 here carry +0000 and CH8 to CH15
                    // carry +0001, so the values are set per channel.
                    io.dconCmdList.Add("$009+0000C0");

                    io.dconTitleList.Add("GET_CH0_CJC_OFFSET");
                    io.dconCmdList.Add("$009C0");

                    io.dconTitleList.Add("SET_CH1_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0000C1");

                    io.dconTitleList.Add("GET_CH1_CJC_OFFSET");
                    io.dconCmdList.Add("$009C1");

                    io.dconTitleList.Add("SET_CH2_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0000C2");

                    io.dconTitleList.Add("GET_CH2_CJC_OFFSET");
                    io.dconCmdList.Add("$009C2");

                    io.dconTitleList.Add("SET_CH3_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0000C3");

                    io.dconTitleList.Add("GET_CH3_CJC_OFFSET");
                    io.dconCmdList.Add("$009C3");

                    io.dconTitleList.Add("SET_CH4_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0000C4");

                    io.dconTitleList.Add("GET_CH4_CJC_OFFSET");
                    io.dconCmdList.Add("$009C4");

                    io.dconTitleList.Add("SET_CH5_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0000C5");

                    io.dconTitleList.Add("GET_CH5_CJC_OFFSET");
                    io.dconCmdList.Add("$009C5");

                    io.dconTitleList.Add("SET_CH6_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0000C6");

                    io.dconTitleList.Add("GET_CH6_CJC_OFFSET");
                    io.dconCmdList.Add("$009C6");

                    io.dconTitleList.Add("SET_CH7_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0000C7");

                    io.dconTitleList.Add("GET_CH7_CJC_OFFSET");
                    io.dconCmdList.Add("$009C7");

                    io.dconTitleList.Add("SET_CH8_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0001C8");

                    io.dconTitleList.Add("GET_CH8_CJC_OFFSET");
                    io.dconCmdList.Add("$009C8");

                    io.dconTitleList.Add("SET_CH9_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0001C9");

                    io.dconTitleList.Add("GET_CH9_CJC_OFFSET");
                    io.dconCmdList.Add("$009C9");

                    io.dconTitleList.Add("SET_CH10_CJC_OFFSET");
                    // CH10 is written CA, the C marker and hex digit A, so the set is $009+0001CA
                    // and the read $009CA.
                    io.dconCmdList.Add("$009+0001CA");

                    io.dconTitleList.Add("GET_CH10_CJC_OFFSET");
                    io.dconCmdList.Add("$009CA");

                    io.dconTitleList.Add("SET_CH11_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0001CB");

                    io.dconTitleList.Add("GET_CH11_CJC_OFFSET");
                    io.dconCmdList.Add("$009CB");

                    io.dconTitleList.Add("SET_CH12_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0001CC");

                    io.dconTitleList.Add("GET_CH12_CJC_OFFSET");
                    io.dconCmdList.Add("$009CC");

                    io.dconTitleList.Add("SET_CH13_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0001CD");

                    io.dconTitleList.Add("GET_CH13_CJC_OFFSET");
                    io.dconCmdList.Add("$009CD");

                    io.dconTitleList.Add("SET_CH14_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0001CE");

                    io.dconTitleList.Add("GET_CH14_CJC_OFFSET");
                    io.dconCmdList.Add("$009CE");

                    io.dconTitleList.Add("SET_CH15_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0001CF");

                    io.dconTitleList.Add("GET_CH15_CJC_OFFSET");
                    io.dconCmdList.Add("$009CF");

                    io.dconTitleList.Add("SET_MODULE_CJC_OFFSET");
                    // The module-level offset has no C<channel> suffix. Its read $009 is the start
                    // of every per-channel read above ($009C0 and on), so only whole-string
                    // comparison tells them apart.
                    io.dconCmdList.Add("$009-0005");

                    io.dconTitleList.Add("GET_MODULE_CJC_OFFSET");
                    io.dconCmdList.Add("$009");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD0F");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    io.dconTitleList.Add("READ_CH0_AI");
                    // Reads run #000 to #00F with one hex digit, so CH10 is #00A here, while 7017Z
                    // writes CH10 as #000A.
                    io.dconCmdList.Add("#000"); //20111202

                    io.dconTitleList.Add("READ_CH1_AI");
                    io.dconCmdList.Add("#001"); //20111202

                    io.dconTitleList.Add("READ_CH2_AI");
                    io.dconCmdList.Add("#002"); //20111202

                    io.dconTitleList.Add("READ_CH3_AI");
                    io.dconCmdList.Add("#003"); //20111202

                    io.dconTitleList.Add("READ_CH4_AI");
                    io.dconCmdList.Add("#004"); //20111202

                    io.dconTitleList.Add("READ_CH5_AI");
                    io.dconCmdList.Add("#005"); //20111202

                    io.dconTitleList.Add("READ_CH6_AI");
                    io.dconCmdList.Add("#006"); //20111202

                    io.dconTitleList.Add("READ_CH7_AI");
                    io.dconCmdList.Add("#007"); //20111202

                    io.dconTitleList.Add("READ_CH8_AI");
                    io.dconCmdList.Add("#008"); //20111202

                    io.dconTitleList.Add("READ_CH9_AI");
                    io.dconCmdList.Add("#009"); //20111202

                    io.dconTitleList.Add("READ_CH10_AI");
                    io.dconCmdList.Add("#00A"); //20111202

                    io.dconTitleList.Add("READ_CH11_AI");
                    io.dconCmdList.Add("#00B"); //20111202

                    io.dconTitleList.Add("READ_CH12_AI");
                    io.dconCmdList.Add("#00C"); //20111202

                    io.dconTitleList.Add("READ_CH13_AI");
                    io.dconCmdList.Add("#00D"); //20111202

                    io.dconTitleList.Add("READ_CH14_AI");
                    io.dconCmdList.Add("#00E"); //20111202

                    io.dconTitleList.Add("READ_CH15_AI");
                    io.dconCmdList.Add("#00F"); //20111202

                    io.dconTitleList.Add("READ_CJC_TEMPERATURE");
                    // The CJC temperature read $003 comes after all sixteen input reads, making it
                    // the last entry of this case. 7019Z ends with the same pair.
                    io.dconCmdList.Add("$003");

                    io.hasDCONCmdList = true;
                    break;

                // 7019Z has ten channels, CH0 to CH9, each with a range pair, a CJC offset pair, a
                // temperature-offset pair and an input read, plus CJC enable, module CJC offset
                // and delay entries. The highest channel is 9, so every channel digit is a plain
                // decimal digit.
                case "7019Z":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001000700"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$00503FF");

                    io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$006");

                    io.dconTitleList.Add("SET_CJC_ENABLE_STATUS");
                    io.dconCmdList.Add("~00C1");

                    io.dconTitleList.Add("GET_CJC_ENABLE_STATUS");
                    io.dconCmdList.Add("~00C");

                    io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
                    // Code 0F is written to each of the ten channels.
                    io.dconCmdList.Add("$007C0R0F");

                    io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
                    io.dconCmdList.Add("$008C0");

                    io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
                    io.dconCmdList.Add("$007C1R0F");

                    io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
                    io.dconCmdList.Add("$008C1");

                    io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
                    io.dconCmdList.Add("$007C2R0F");

                    io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
                    io.dconCmdList.Add("$008C2");

                    io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
                    io.dconCmdList.Add("$007C3R0F");

                    io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
                    io.dconCmdList.Add("$008C3");

                    io.dconTitleList.Add("SET_CH4_INPUT_RANGE");
                    io.dconCmdList.Add("$007C4R0F");

                    io.dconTitleList.Add("GET_CH4_INPUT_RANGE");
                    io.dconCmdList.Add("$008C4");

                    io.dconTitleList.Add("SET_CH5_INPUT_RANGE");
                    io.dconCmdList.Add("$007C5R0F");

                    io.dconTitleList.Add("GET_CH5_INPUT_RANGE");
                    io.dconCmdList.Add("$008C5");

                    io.dconTitleList.Add("SET_CH6_INPUT_RANGE");
                    io.dconCmdList.Add("$007C6R0F");

                    io.dconTitleList.Add("GET_CH6_INPUT_RANGE");
                    io.dconCmdList.Add("$008C6");

                    io.dconTitleList.Add("SET_CH7_INPUT_RANGE");
                    io.dconCmdList.Add("$007C7R0F");

                    io.dconTitleList.Add("GET_CH7_INPUT_RANGE");
                    io.dconCmdList.Add("$008C7");

                    io.dconTitleList.Add("SET_CH8_INPUT_RANGE");
                    io.dconCmdList.Add("$007C8R0F");

                    io.dconTitleList.Add("GET_CH8_INPUT_RANGE");
                    io.dconCmdList.Add("$008C8");

                    io.dconTitleList.Add("SET_CH9_INPUT_RANGE");
                    io.dconCmdList.Add("$007C9R0F");

                    io.dconTitleList.Add("GET_CH9_INPUT_RANGE");
                    io.dconCmdList.Add("$008C9");

                    io.dconTitleList.Add("SET_CH0_CJC_OFFSET");
                    // Every CJC offset here carries +000A. In 701816 the value changes from CH8
                    // on.
                    io.dconCmdList.Add("$009+000AC0");

                    io.dconTitleList.Add("GET_CH0_CJC_OFFSET");
                    io.dconCmdList.Add("$009C0");

                    io.dconTitleList.Add("SET_CH1_CJC_OFFSET");
                    io.dconCmdList.Add("$009+000AC1");

                    io.dconTitleList.Add("GET_CH1_CJC_OFFSET");
                    io.dconCmdList.Add("$009C1");

                    io.dconTitleList.Add("SET_CH2_CJC_OFFSET");
                    io.dconCmdList.Add("$009+000AC2");

                    io.dconTitleList.Add("GET_CH2_CJC_OFFSET");
                    io.dconCmdList.Add("$009C2");

                    io.dconTitleList.Add("SET_CH3_CJC_OFFSET");
                    io.dconCmdList.Add("$009+000AC3");

                    io.dconTitleList.Add("GET_CH3_CJC_OFFSET");
                    io.dconCmdList.Add("$009C3");

                    io.dconTitleList.Add("SET_CH4_CJC_OFFSET");
                    io.dconCmdList.Add("$009+000AC4");

                    io.dconTitleList.Add("GET_CH4_CJC_OFFSET");
                    io.dconCmdList.Add("$009C4");

                    io.dconTitleList.Add("SET_CH5_CJC_OFFSET");
                    io.dconCmdList.Add("$009+000AC5");

                    io.dconTitleList.Add("GET_CH5_CJC_OFFSET");
                    io.dconCmdList.Add("$009C5");

                    io.dconTitleList.Add("SET_CH6_CJC_OFFSET");
                    io.dconCmdList.Add("$009+000AC6");

                    io.dconTitleList.Add("GET_CH6_CJC_OFFSET");
                    io.dconCmdList.Add("$009C6");

                    io.dconTitleList.Add("SET_CH7_CJC_OFFSET");
                    io.dconCmdList.Add("$009+000AC7");

                    io.dconTitleList.Add("GET_CH7_CJC_OFFSET");
                    io.dconCmdList.Add("$009C7");

                    io.dconTitleList.Add("SET_CH8_CJC_OFFSET");
                    io.dconCmdList.Add("$009+000AC8");

                    io.dconTitleList.Add("GET_CH8_CJC_OFFSET");
                    io.dconCmdList.Add("$009C8");

                    io.dconTitleList.Add("SET_CH9_CJC_OFFSET");
                    io.dconCmdList.Add("$009+000AC9");

                    io.dconTitleList.Add("GET_CH9_CJC_OFFSET");
                    io.dconCmdList.Add("$009C9");

                    io.dconTitleList.Add("SET_CH0_TEMPERATURE_OFFSET");
                    // The ten offset pairs come after all the CJC pairs, so a channel's range, CJC
                    // and offset entries are far apart in this list and are found by title, not by
                    // a fixed step.
                    io.dconCmdList.Add("@00A2C0TFF");

                    io.dconTitleList.Add("GET_CH0_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C0");

                    io.dconTitleList.Add("SET_CH1_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C1TFF");

                    io.dconTitleList.Add("GET_CH1_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C1");

                    io.dconTitleList.Add("SET_CH2_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C2TFF");

                    io.dconTitleList.Add("GET_CH2_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C2");

                    io.dconTitleList.Add("SET_CH3_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C3TFF");

                    io.dconTitleList.Add("GET_CH3_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C3");

                    io.dconTitleList.Add("SET_CH4_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C4TFF");

                    io.dconTitleList.Add("GET_CH4_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C4");

                    io.dconTitleList.Add("SET_CH5_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C5TFE");

                    io.dconTitleList.Add("GET_CH5_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C5");

                    io.dconTitleList.Add("SET_CH6_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C6TFF");

                    io.dconTitleList.Add("GET_CH6_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C6");

                    io.dconTitleList.Add("SET_CH7_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C7TFF");

                    io.dconTitleList.Add("GET_CH7_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C7");

                    io.dconTitleList.Add("SET_CH8_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C8TFF");

                    io.dconTitleList.Add("GET_CH8_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C8");

                    io.dconTitleList.Add("SET_CH9_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C9TFF");

                    io.dconTitleList.Add("GET_CH9_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C9");

                    io.dconTitleList.Add("SET_MODULE_CJC_OFFSET");
                    // The module CJC pair has the same text as in 701816: $009-0005 to set and
                    // $009 to read.
                    io.dconCmdList.Add("$009-0005");

                    io.dconTitleList.Add("GET_MODULE_CJC_OFFSET");
                    io.dconCmdList.Add("$009");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD19");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    io.dconTitleList.Add("READ_CH0_AI");
                    io.dconCmdList.Add("#000"); //20111202

                    io.dconTitleList.Add("READ_CH1_AI");
                    io.dconCmdList.Add("#001"); //20111202

                    io.dconTitleList.Add("READ_CH2_AI");
                    io.dconCmdList.Add("#002"); //20111202

                    io.dconTitleList.Add("READ_CH3_AI");
                    io.dconCmdList.Add("#003"); //20111202

                    io.dconTitleList.Add("READ_CH4_AI");
                    io.dconCmdList.Add("#004"); //20111202

                    io.dconTitleList.Add("READ_CH5_AI");
                    io.dconCmdList.Add("#005"); //20111202

                    io.dconTitleList.Add("READ_CH6_AI");
                    io.dconCmdList.Add("#006"); //20111202

                    io.dconTitleList.Add("READ_CH7_AI");
                    io.dconCmdList.Add("#007"); //20111202

                    io.dconTitleList.Add("READ_CH8_AI");
                    io.dconCmdList.Add("#008"); //20111202

                    io.dconTitleList.Add("READ_CH9_AI");
                    io.dconCmdList.Add("#009"); //20111202

                    io.dconTitleList.Add("READ_CJC_TEMPERATURE");
                    // As in 701816, READ_CJC_TEMPERATURE is the last entry of the case.
                    io.dconCmdList.Add("$003");

                    io.hasDCONCmdList = true;
                    break;

                // 7021 is a single-AO case. Its AO commands carry no channel digit ($008, $004,
                // ~005, $006, ~004), whereas 7026, 7028 and tDA1P1R1 append the channel to the
                // same stems ($0080, $0040 and so on). It has no protocol pair.
                case "7021":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001320700");

                    io.dconTitleList.Add("OUTPUT_CH0_AO");
                    // The output value is written in decimal with a point, 2.000, straight after
                    // #00 with no channel digit. 7028 uses #00<channel>0000 and tDA1P1R1 the
                    // signed #000+04.000.
                    io.dconCmdList.Add("#0002.000"); //20111202

                    io.dconTitleList.Add("READ_CH0_AO");
                    // $008 reads the AO here, but in 7080D the same text is GET_LED_MODE. Likewise
                    // $004 on the next pair is GET_LOW_PASS_FILTER_ENABLE_STATUS in 7080D.
                    io.dconCmdList.Add("$008");

                    io.dconTitleList.Add("SET_CH0_AO_POWERON");
                    io.dconCmdList.Add("$004");

                    io.dconTitleList.Add("SET_CH0_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~005");

                    io.dconTitleList.Add("READ_CH0_LAST_AO");
                    // $006 here is READ_CH0_LAST_AO, the same text that is
                    // GET_CHANNEL_ENABLE_STATUS in the cases with a channel-enable pair.
                    io.dconCmdList.Add("$006");

                    io.dconTitleList.Add("READ_CH0_AO_SAFE_VALUE");
                    // ~004 reads the AO safe value here, while in 7003, 7026 and tAD4P2C2 the same
                    // ~004 is READ_MF_DO_POWERON_SAFE_VALUE.
                    io.dconCmdList.Add("~004");

                    io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~002");

                    io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~0030FA");

                    io.dconTitleList.Add("READ_WDT_STATUS");
                    io.dconCmdList.Add("~000");

                    io.dconTitleList.Add("CLEAR_WDT_ALARM");
                    io.dconCmdList.Add("~001");

                    io.dconTitleList.Add("HOST_OK");
                    io.dconCmdList.Add("~**");

                    io.hasDCONCmdList = true;
                    break;

                // 7026 has two AO channels, six input ranges, three alarm channels (CH0 to CH2),
                // three DI counters and a multi-function output. AO entries append the channel
                // digit to their stems. Per-channel alarm enable, disable, latch-clear and mode
                // entries each come as a run of three.
                case "7026":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001000702");

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("OUTPUT_CH0_AO");
                    // The two AO outputs use a compact #00<channel><value> form with no decimal
                    // point. CH0 gets 3FFB and CH1 gets 4000 after the channel digit, both fixed
                    // literals.
                    io.dconCmdList.Add("#0003FFB"); //20111202

                    io.dconTitleList.Add("READ_CH0_AO");
                    io.dconCmdList.Add("$0080");

                    io.dconTitleList.Add("OUTPUT_CH1_AO");
                    io.dconCmdList.Add("#0014000"); //20111202

                    io.dconTitleList.Add("READ_CH1_AO");
                    io.dconCmdList.Add("$0081");

                    io.dconTitleList.Add("OUTPUT_MFDO");
                    io.dconCmdList.Add("@00DO07");

                    io.dconTitleList.Add("SET_CH0_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    // The limits are signed both ways: CH0 and CH2 get +10.000 high and -10.000
                    // low, while CH1 gets +00.000 for both.
                    io.dconCmdList.Add("@00HI+10.000C0"); //20111202

                    io.dconTitleList.Add("GET_CH0_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RHC0");

                    io.dconTitleList.Add("SET_CH0_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00LO-10.000C0"); //20111202

                    io.dconTitleList.Add("GET_CH0_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RLC0");

                    io.dconTitleList.Add("SET_CH1_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    io.dconCmdList.Add("@00HI+00.000C1"); //20111202

                    io.dconTitleList.Add("GET_CH1_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RHC1");

                    io.dconTitleList.Add("SET_CH1_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00LO+00.000C1"); //20111202

                    io.dconTitleList.Add("GET_CH1_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RLC1");

                    io.dconTitleList.Add("SET_CH2_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    io.dconCmdList.Add("@00HI+10.000C2"); //20111202

                    io.dconTitleList.Add("GET_CH2_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RHC2");

                    io.dconTitleList.Add("SET_CH2_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00LO-10.000C2"); //20111202

                    io.dconTitleList.Add("GET_CH2_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RLC2");

                    io.dconTitleList.Add("SET_CH0_AO_RANGE_SLEW");
                    // An AO range/slew set is $009<channel> plus two characters (10 here, 51 in
                    // 7028) and the read is $009<channel>. The $009 stem is the one 701816 and
                    // 7019Z use for CJC offsets.
                    io.dconCmdList.Add("$009010");

                    io.dconTitleList.Add("GET_CH0_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$0090");

                    io.dconTitleList.Add("SET_CH1_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$009110");

                    io.dconTitleList.Add("GET_CH1_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$0091");

                    io.dconTitleList.Add("SET_CH0_AO_POWERON");
                    // The power-on set $004<channel> pairs with the read $007<channel>. The read's
                    // digit is 7, not 4, so a channel's read is not the start of its set.
                    io.dconCmdList.Add("$0040");

                    io.dconTitleList.Add("READ_CH0_AO_POWERON");
                    io.dconCmdList.Add("$0070");

                    io.dconTitleList.Add("SET_CH1_AO_POWERON");
                    io.dconCmdList.Add("$0041");

                    io.dconTitleList.Add("READ_CH1_AO_POWERON");
                    io.dconCmdList.Add("$0071");

                    io.dconTitleList.Add("SET_CH0_AO_SAFE_VALUE");
                    // The safe-value set ~005<channel> pairs with the read ~004<channel>, and no
                    // value is appended to the set.
                    io.dconCmdList.Add("~0050");

                    io.dconTitleList.Add("READ_CH0_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0040");

                    io.dconTitleList.Add("SET_CH1_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0051");

                    io.dconTitleList.Add("READ_CH1_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0041");

                    io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$0053F");

                    io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$006");

                    io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
                    // Code 08 goes to all six ranges. Alarm entries exist only for CH0 to CH2, so
                    // CH3 to CH5 have range pairs and reads but no alarm entry.
                    io.dconCmdList.Add("$007C0R08");

                    io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
                    io.dconCmdList.Add("$008C0");

                    io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
                    io.dconCmdList.Add("$007C1R08");

                    io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
                    io.dconCmdList.Add("$008C1");

                    io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
                    io.dconCmdList.Add("$007C2R08");

                    io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
                    io.dconCmdList.Add("$008C2");

                    io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
                    io.dconCmdList.Add("$007C3R08");

                    io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
                    io.dconCmdList.Add("$008C3");

                    io.dconTitleList.Add("SET_CH4_INPUT_RANGE");
                    io.dconCmdList.Add("$007C4R08");

                    io.dconTitleList.Add("GET_CH4_INPUT_RANGE");
                    io.dconCmdList.Add("$008C4");

                    io.dconTitleList.Add("SET_CH5_INPUT_RANGE");
                    io.dconCmdList.Add("$007C5R08");

                    io.dconTitleList.Add("GET_CH5_INPUT_RANGE");
                    io.dconCmdList.Add("$008C5");

                    io.dconTitleList.Add("SET_MF_DO_POWERON_SAFE_VALUE");
                    // ~0050707 sits in the same case as the per-channel ~0050 and ~0051. They
                    // differ only in length, so entries can be matched only by the whole string.
                    io.dconCmdList.Add("~0050707");

                    io.dconTitleList.Add("READ_MF_DO_POWERON_SAFE_VALUE");
                    io.dconCmdList.Add("~004");

                    io.dconTitleList.Add("SET_DI_REVERSE");
                    // The DI reverse set is ~00D01 with the read ~00D. tP8 writes ~00D00 instead,
                    // and in tTH8 the bare ~00D is titled GET_TEMPERATURE_DISPLAY_FORMAT.
                    io.dconCmdList.Add("~00D01");

                    io.dconTitleList.Add("GET_DI_REVERSE");
                    io.dconCmdList.Add("~00D");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD19");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    io.dconTitleList.Add("SET_CH0_DISABLE_AI_ALARM");
                    // The disables append C0 to C2 to @00DA. The enables that follow append the
                    // same suffixes to @00EAL, three entries for each command kind.
                    io.dconCmdList.Add("@00DAC0");

                    io.dconTitleList.Add("SET_CH1_DISABLE_AI_ALARM");
                    io.dconCmdList.Add("@00DAC1");

                    io.dconTitleList.Add("SET_CH2_DISABLE_AI_ALARM");
                    io.dconCmdList.Add("@00DAC2");

                    io.dconTitleList.Add("SET_CH0_ENABLE_AI_ALARM_MODE");
                    io.dconCmdList.Add("@00EALC0");

                    io.dconTitleList.Add("SET_CH1_ENABLE_AI_ALARM_MODE");
                    io.dconCmdList.Add("@00EALC1");

                    io.dconTitleList.Add("SET_CH2_ENABLE_AI_ALARM_MODE");
                    io.dconCmdList.Add("@00EALC2");

                    io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
                    // DI counters here are cleared by @00CEC<channel> and read by @00REC<channel>,
                    // as in tAD4P2C2. 7052, 7054, 7060, tP3R3, tP4A4, tP8 and tDA1P1R1 use
                    // $00C<channel> and #00<channel> for the same titles.
                    io.dconCmdList.Add("@00CEC0");

                    io.dconTitleList.Add("READ_CH0_DI_COUNTER");
                    io.dconCmdList.Add("@00REC0");

                    io.dconTitleList.Add("CLEAR_CH1_DI_COUNTER");
                    io.dconCmdList.Add("@00CEC1");

                    io.dconTitleList.Add("READ_CH1_DI_COUNTER");
                    io.dconCmdList.Add("@00REC1");

                    io.dconTitleList.Add("CLEAR_CH2_DI_COUNTER");
                    io.dconCmdList.Add("@00CEC2");

                    io.dconTitleList.Add("READ_CH2_DI_COUNTER");
                    io.dconCmdList.Add("@00REC2");

                    io.dconTitleList.Add("CLEAR_CH0_HIGH_ALARM_LATCH");
                    io.dconCmdList.Add("@00CHC0");

                    io.dconTitleList.Add("CLEAR_CH1_HIGH_ALARM_LATCH");
                    io.dconCmdList.Add("@00CHC1");

                    io.dconTitleList.Add("CLEAR_CH2_HIGH_ALARM_LATCH");
                    io.dconCmdList.Add("@00CHC2");

                    io.dconTitleList.Add("CLEAR_CH0_LOW_ALARM_LATCH");
                    io.dconCmdList.Add("@00CLC0");

                    io.dconTitleList.Add("CLEAR_CH1_LOW_ALARM_LATCH");
                    io.dconCmdList.Add("@00CLC1");

                    io.dconTitleList.Add("CLEAR_CH2_LOW_ALARM_LATCH");
                    io.dconCmdList.Add("@00CLC2");

                    io.dconTitleList.Add("CLEAR_DI_LATCH");
                    io.dconCmdList.Add("$00C");

                    io.dconTitleList.Add("READ_CH0_LAST_AO");
                    // $0060 is READ_CH0_LAST_AO here but CLEAR_CH0_COUNTER in 7080D and 7088, so
                    // the same characters stand for different actions in different modules.
                    io.dconCmdList.Add("$0060");

                    io.dconTitleList.Add("READ_CH1_LAST_AO");
                    io.dconCmdList.Add("$0061");

                    io.dconTitleList.Add("READ_CH0_ALARM_MODE");
                    // The alarm-mode reads @00RAC<channel> begin with the same @00RA that 7080D
                    // uses on its own as GET_CH1_CF_ALARM_VALUE. Being longer, they are separate
                    // strings.
                    io.dconCmdList.Add("@00RAC0");

                    io.dconTitleList.Add("READ_CH1_ALARM_MODE");
                    io.dconCmdList.Add("@00RAC1");

                    io.dconTitleList.Add("READ_CH2_ALARM_MODE");
                    io.dconCmdList.Add("@00RAC2");

                    io.dconTitleList.Add("READ_CH0_AI");
                    io.dconCmdList.Add("#000"); //20111202

                    io.dconTitleList.Add("READ_CH1_AI");
                    io.dconCmdList.Add("#001"); //20111202

                    io.dconTitleList.Add("READ_CH2_AI");
                    io.dconCmdList.Add("#002"); //20111202

                    io.dconTitleList.Add("READ_CH3_AI");
                    io.dconCmdList.Add("#003"); //20111202

                    io.dconTitleList.Add("READ_CH4_AI");
                    io.dconCmdList.Add("#004"); //20111202

                    io.dconTitleList.Add("READ_CH5_AI");
                    io.dconCmdList.Add("#005"); //20111202

                    io.dconTitleList.Add("READ_SIMPLE_AI_ALARM_DIO_STATUS");
                    // This entry and READ_DI two pairs below both map to @00DI, so 7026's command
                    // list holds that text twice. A search by command text finds
                    // READ_SIMPLE_AI_ALARM_DIO_STATUS first; only the index or title tells them
                    // apart.
                    io.dconCmdList.Add("@00DI");

                    io.dconTitleList.Add("READ_ALARM_DO_ON");
                    io.dconCmdList.Add("@00RAO");

                    io.dconTitleList.Add("READ_DI");
                    io.dconCmdList.Add("@00DI");

                    io.dconTitleList.Add("READ_DI_HIGH_LATCH");
                    // The high latch appends 1 and the low latch 0 to $00L. This pair appears
                    // unchanged in each case that has a CLEAR_DI_LATCH entry.
                    io.dconCmdList.Add("$00L1");

                    io.dconTitleList.Add("READ_DI_LOW_LATCH");
                    io.dconCmdList.Add("$00L0");

                    io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~002");

                    io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~0030FA");

                    io.dconTitleList.Add("READ_WDT_STATUS");
                    io.dconCmdList.Add("~000");

                    io.dconTitleList.Add("CLEAR_WDT_ALARM");
                    io.dconCmdList.Add("~001");

                    io.dconTitleList.Add("HOST_OK");
                    io.dconCmdList.Add("~**");

                    io.hasDCONCmdList = true;
                    break;

                // 7028 has eight AO channels, CH0 to CH7, each with output, read, range/slew,
                // power-on, safe-value and last-AO entries. Entries are grouped by kind, not by
                // channel: all eight outputs with their reads first, then all eight slew pairs,
                // and so on. Apart from the wiring-status read there are no input entries.
                case "7028":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%00013F0602");

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("OUTPUT_CH0_AO");
                    // An output string is #00<channel>0000, so CH5 is #0050000: #, 00, 5, then the
                    // four-character value 0000 used on all eight channels.
                    io.dconCmdList.Add("#0000000"); //20111202

                    io.dconTitleList.Add("READ_CH0_AO");
                    io.dconCmdList.Add("$0080");

                    io.dconTitleList.Add("OUTPUT_CH1_AO");
                    io.dconCmdList.Add("#0010000"); //20111202

                    io.dconTitleList.Add("READ_CH1_AO");
                    io.dconCmdList.Add("$0081");

                    io.dconTitleList.Add("OUTPUT_CH2_AO");
                    io.dconCmdList.Add("#0020000"); //20111202

                    io.dconTitleList.Add("READ_CH2_AO");
                    io.dconCmdList.Add("$0082");

                    io.dconTitleList.Add("OUTPUT_CH3_AO");
                    io.dconCmdList.Add("#0030000"); //20111202

                    io.dconTitleList.Add("READ_CH3_AO");
                    io.dconCmdList.Add("$0083");

                    io.dconTitleList.Add("OUTPUT_CH4_AO");
                    io.dconCmdList.Add("#0040000"); //20111202

                    io.dconTitleList.Add("READ_CH4_AO");
                    io.dconCmdList.Add("$0084");

                    io.dconTitleList.Add("OUTPUT_CH5_AO");
                    io.dconCmdList.Add("#0050000"); //20111202

                    io.dconTitleList.Add("READ_CH5_AO");
                    io.dconCmdList.Add("$0085");

                    io.dconTitleList.Add("OUTPUT_CH6_AO");
                    io.dconCmdList.Add("#0060000"); //20111202

                    io.dconTitleList.Add("READ_CH6_AO");
                    io.dconCmdList.Add("$0086");

                    io.dconTitleList.Add("OUTPUT_CH7_AO");
                    io.dconCmdList.Add("#0070000"); //20111202

                    io.dconTitleList.Add("READ_CH7_AO");
                    io.dconCmdList.Add("$0087");

                    io.dconTitleList.Add("SET_CH0_AO_RANGE_SLEW");
                    // Each channel gets the slew tail 51, and the read is $009<channel>, for
                    // example $0093 for CH3.
                    io.dconCmdList.Add("$009051");

                    io.dconTitleList.Add("GET_CH0_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$0090");

                    io.dconTitleList.Add("SET_CH1_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$009151");

                    io.dconTitleList.Add("GET_CH1_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$0091");

                    io.dconTitleList.Add("SET_CH2_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$009251");

                    io.dconTitleList.Add("GET_CH2_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$0092");

                    io.dconTitleList.Add("SET_CH3_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$009351");

                    io.dconTitleList.Add("GET_CH3_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$0093");

                    io.dconTitleList.Add("SET_CH4_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$009451");

                    io.dconTitleList.Add("GET_CH4_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$0094");

                    io.dconTitleList.Add("SET_CH5_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$009551");

                    io.dconTitleList.Add("GET_CH5_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$0095");

                    io.dconTitleList.Add("SET_CH6_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$009651");

                    io.dconTitleList.Add("GET_CH6_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$0096");

                    io.dconTitleList.Add("SET_CH7_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$009751");

                    io.dconTitleList.Add("GET_CH7_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$0097");

                    io.dconTitleList.Add("SET_CH0_AO_POWERON");
                    io.dconCmdList.Add("$0040");

                    io.dconTitleList.Add("READ_CH0_AO_POWERON");
                    io.dconCmdList.Add("$0070");

                    io.dconTitleList.Add("SET_CH1_AO_POWERON");
                    io.dconCmdList.Add("$0041");

                    io.dconTitleList.Add("READ_CH1_AO_POWERON");
                    io.dconCmdList.Add("$0071");

                    io.dconTitleList.Add("SET_CH2_AO_POWERON");
                    io.dconCmdList.Add("$0042");

                    io.dconTitleList.Add("READ_CH2_AO_POWERON");
                    io.dconCmdList.Add("$0072");

                    io.dconTitleList.Add("SET_CH3_AO_POWERON");
                    io.dconCmdList.Add("$0043");

                    io.dconTitleList.Add("READ_CH3_AO_POWERON");
                    io.dconCmdList.Add("$0073");

                    io.dconTitleList.Add("SET_CH4_AO_POWERON");
                    io.dconCmdList.Add("$0044");

                    io.dconTitleList.Add("READ_CH4_AO_POWERON");
                    io.dconCmdList.Add("$0074");

                    io.dconTitleList.Add("SET_CH5_AO_POWERON");
                    io.dconCmdList.Add("$0045");

                    io.dconTitleList.Add("READ_CH5_AO_POWERON");
                    io.dconCmdList.Add("$0075");

                    io.dconTitleList.Add("SET_CH6_AO_POWERON");
                    io.dconCmdList.Add("$0046");

                    io.dconTitleList.Add("READ_CH6_AO_POWERON");
                    io.dconCmdList.Add("$0076");

                    io.dconTitleList.Add("SET_CH7_AO_POWERON");
                    io.dconCmdList.Add("$0047");

                    io.dconTitleList.Add("READ_CH7_AO_POWERON");
                    io.dconCmdList.Add("$0077");

                    io.dconTitleList.Add("SET_CH0_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0050");

                    io.dconTitleList.Add("READ_CH0_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0040");

                    io.dconTitleList.Add("SET_CH1_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0051");

                    io.dconTitleList.Add("READ_CH1_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0041");

                    io.dconTitleList.Add("SET_CH2_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0052");

                    io.dconTitleList.Add("READ_CH2_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0042");

                    io.dconTitleList.Add("SET_CH3_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0053");

                    io.dconTitleList.Add("READ_CH3_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0043");

                    io.dconTitleList.Add("SET_CH4_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0054");

                    io.dconTitleList.Add("READ_CH4_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0044");

                    io.dconTitleList.Add("SET_CH5_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0055");

                    io.dconTitleList.Add("READ_CH5_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0045");

                    io.dconTitleList.Add("SET_CH6_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0056");

                    io.dconTitleList.Add("READ_CH6_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0046");

                    io.dconTitleList.Add("SET_CH7_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0057");

                    io.dconTitleList.Add("READ_CH7_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0047");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD0F");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    io.dconTitleList.Add("READ_CH0_LAST_AO");
                    // $006<channel> reads the last AO for CH0 to CH7. In 7088, $0060 to $0067 are
                    // the CLEAR_CHn_COUNTER commands.
                    io.dconCmdList.Add("$0060");

                    io.dconTitleList.Add("READ_CH1_LAST_AO");
                    io.dconCmdList.Add("$0061");

                    io.dconTitleList.Add("READ_CH2_LAST_AO");
                    io.dconCmdList.Add("$0062");

                    io.dconTitleList.Add("READ_CH3_LAST_AO");
                    io.dconCmdList.Add("$0063");

                    io.dconTitleList.Add("READ_CH4_LAST_AO");
                    io.dconCmdList.Add("$0064");

                    io.dconTitleList.Add("READ_CH5_LAST_AO");
                    io.dconCmdList.Add("$0065");

                    io.dconTitleList.Add("READ_CH6_LAST_AO");
                    io.dconCmdList.Add("$0066");

                    io.dconTitleList.Add("READ_CH7_LAST_AO");
                    io.dconCmdList.Add("$0067");

                    io.dconTitleList.Add("READ_WIRING_STATUS");
                    // $00B is READ_WIRING_STATUS here, while in 7080D the same $00B is titled as
                    // the input-signal reads.
                    io.dconCmdList.Add("$00B");

                    io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~002");

                    io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~0030FA");

                    io.dconTitleList.Add("READ_WDT_STATUS");
                    io.dconCmdList.Add("~000");

                    io.dconTitleList.Add("CLEAR_WDT_ALARM");
                    io.dconCmdList.Add("~001");

                    io.dconTitleList.Add("HOST_OK");
                    io.dconCmdList.Add("~**");

                    io.hasDCONCmdList = true;
                    break;

                // 7052 is a DI case with eight counters, CH0 to CH7, each cleared by $00C<channel>
                // and read by #00<channel>, followed by the DI latch and read entries. It has no
                // output and no watchdog group.
                case "7052":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001400700"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("SET_DI_REVERSE");
                    io.dconCmdList.Add("~00D01");

                    io.dconTitleList.Add("GET_DI_REVERSE");
                    io.dconCmdList.Add("~00D");

                    io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
                    io.dconCmdList.Add("$00C0");

                    io.dconTitleList.Add("READ_CH0_DI_COUNTER");
                    // #000 reads a DI counter here, while in the analogue cases the same #000 is
                    // READ_CH0_AI. The string alone does not say whether an input or a counter is
                    // read.
                    io.dconCmdList.Add("#000"); //20111202

                    io.dconTitleList.Add("CLEAR_CH1_DI_COUNTER");
                    io.dconCmdList.Add("$00C1");

                    io.dconTitleList.Add("READ_CH1_DI_COUNTER");
                    io.dconCmdList.Add("#001"); //20111202

                    io.dconTitleList.Add("CLEAR_CH2_DI_COUNTER");
                    io.dconCmdList.Add("$00C2");

                    io.dconTitleList.Add("READ_CH2_DI_COUNTER");
                    io.dconCmdList.Add("#002");

                    io.dconTitleList.Add("CLEAR_CH3_DI_COUNTER");
                    io.dconCmdList.Add("$00C3");

                    io.dconTitleList.Add("READ_CH3_DI_COUNTER");
                    io.dconCmdList.Add("#003"); //20111202

                    io.dconTitleList.Add("CLEAR_CH4_DI_COUNTER");
                    io.dconCmdList.Add("$00C4");

                    io.dconTitleList.Add("READ_CH4_DI_COUNTER");
                    io.dconCmdList.Add("#004"); //20111202

                    io.dconTitleList.Add("CLEAR_CH5_DI_COUNTER");
                    io.dconCmdList.Add("$00C5");

                    io.dconTitleList.Add("READ_CH5_DI_COUNTER");
                    io.dconCmdList.Add("#005"); //20111202

                    io.dconTitleList.Add("CLEAR_CH6_DI_COUNTER");
                    io.dconCmdList.Add("$00C6");

                    io.dconTitleList.Add("READ_CH6_DI_COUNTER");
                    io.dconCmdList.Add("#006"); //20111202

                    io.dconTitleList.Add("CLEAR_CH7_DI_COUNTER");
                    io.dconCmdList.Add("$00C7");

                    io.dconTitleList.Add("READ_CH7_DI_COUNTER");
                    io.dconCmdList.Add("#007"); //20111202

                    io.dconTitleList.Add("CLEAR_DI_LATCH");
                    // The bare $00C is the start of each counter clear above ($00C0 to $00C7).
                    // Only whole-string comparison keeps CLEAR_DI_LATCH apart from
                    // CLEAR_CH0_DI_COUNTER.
                    io.dconCmdList.Add("$00C");

                    io.dconTitleList.Add("READ_DI");
                    // READ_DI is the bare @00, the shortest command text in the method. 7054,
                    // 7060, tP3R3, tP4A4 and tDA1P1R1 give both READ_DO and READ_DI this exact
                    // text.
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("READ_DI_HIGH_LATCH");
                    io.dconCmdList.Add("$00L1");

                    io.dconTitleList.Add("READ_DI_LOW_LATCH");
                    io.dconCmdList.Add("$00L0");

                    io.hasDCONCmdList = true;
                    break;

                // 7054 has sixteen DI counters, CH0 to CH15, plus the DO group and the watchdog
                // group. Counter channels from 10 up use hex letters, so CH12 is cleared by $00CC
                // and read by #00C.
                case "7054":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0002400600"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("OUTPUT_DO");
                    // OUTPUT_DO carries four characters after @00 here (0000). 7060 and tP4A4
                    // write one (F), GPS721, tP3R3 and tDA1P1R1 one (0), and tR5 and tC8 two (00).
                    io.dconCmdList.Add("@000000");

                    // This READ_DO and the later READ_DI are both @00, so the command list holds
                    // that text twice in this case.
                    io.dconTitleList.Add("READ_DO");
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("SET_DO_POWER_ON");
                    // The power-on and safe DO pairs differ only in the P or S after ~005 (set) or
                    // ~004 (read). No case appends a value to these sets.
                    io.dconCmdList.Add("~005P");

                    io.dconTitleList.Add("READ_DO_POWER_ON");
                    io.dconCmdList.Add("~004P");

                    io.dconTitleList.Add("SET_DO_SAFE_VALUE");
                    io.dconCmdList.Add("~005S");

                    io.dconTitleList.Add("READ_DO_SAFE_VALUE");
                    io.dconCmdList.Add("~004S");

                    io.dconTitleList.Add("SET_DI_REVERSE");
                    io.dconCmdList.Add("~00D01");

                    io.dconTitleList.Add("GET_DI_REVERSE");
                    io.dconCmdList.Add("~00D");

                    io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
                    io.dconCmdList.Add("$00C0");

                    io.dconTitleList.Add("READ_CH0_DI_COUNTER");
                    io.dconCmdList.Add("#000"); ;//20111202

                    io.dconTitleList.Add("CLEAR_CH1_DI_COUNTER");
                    io.dconCmdList.Add("$00C1");

                    io.dconTitleList.Add("READ_CH1_DI_COUNTER");
                    io.dconCmdList.Add("#001"); //20111202

                    io.dconTitleList.Add("CLEAR_CH2_DI_COUNTER");
                    io.dconCmdList.Add("$00C2");

                    io.dconTitleList.Add("READ_CH2_DI_COUNTER");
                    io.dconCmdList.Add("#002"); //20111202

                    io.dconTitleList.Add("CLEAR_CH3_DI_COUNTER");
                    io.dconCmdList.Add("$00C3");

                    io.dconTitleList.Add("READ_CH3_DI_COUNTER");
                    io.dconCmdList.Add("#003"); //20111202

                    io.dconTitleList.Add("CLEAR_CH4_DI_COUNTER");
                    io.dconCmdList.Add("$00C4");

                    io.dconTitleList.Add("READ_CH4_DI_COUNTER");
                    io.dconCmdList.Add("#004"); //20111202

                    io.dconTitleList.Add("CLEAR_CH5_DI_COUNTER");
                    io.dconCmdList.Add("$00C5");

                    io.dconTitleList.Add("READ_CH5_DI_COUNTER");
                    io.dconCmdList.Add("#005"); //20111202

                    io.dconTitleList.Add("CLEAR_CH6_DI_COUNTER");
                    io.dconCmdList.Add("$00C6");

                    io.dconTitleList.Add("READ_CH6_DI_COUNTER");
                    io.dconCmdList.Add("#006"); //20111202

                    io.dconTitleList.Add("CLEAR_CH7_DI_COUNTER");
                    io.dconCmdList.Add("$00C7");

                    io.dconTitleList.Add("READ_CH7_DI_COUNTER");
                    io.dconCmdList.Add("#007"); //20111202

                    io.dconTitleList.Add("CLEAR_CH8_DI_COUNTER");
                    io.dconCmdList.Add("$00C8");

                    io.dconTitleList.Add("READ_CH8_DI_COUNTER");
                    io.dconCmdList.Add("#008"); //20111202

                    io.dconTitleList.Add("CLEAR_CH9_DI_COUNTER");
                    io.dconCmdList.Add("$00C9");

                    io.dconTitleList.Add("READ_CH9_DI_COUNTER");
                    io.dconCmdList.Add("#009"); //20111202

                    io.dconTitleList.Add("CLEAR_CH10_DI_COUNTER");
                    // CH10 is A: $00CA clears it and #00A reads it. $00CA to $00CF all begin with
                    // $00C, the CLEAR_DI_LATCH text added after the counters.
                    io.dconCmdList.Add("$00CA");

                    io.dconTitleList.Add("READ_CH10_DI_COUNTER");
                    io.dconCmdList.Add("#00A"); //20111202

                    io.dconTitleList.Add("CLEAR_CH11_DI_COUNTER");
                    io.dconCmdList.Add("$00CB");

                    io.dconTitleList.Add("READ_CH11_DI_COUNTER");
                    io.dconCmdList.Add("#00B"); //20111202

                    io.dconTitleList.Add("CLEAR_CH12_DI_COUNTER");
                    io.dconCmdList.Add("$00CC");

                    io.dconTitleList.Add("READ_CH12_DI_COUNTER");
                    io.dconCmdList.Add("#00C"); //20111202

                    io.dconTitleList.Add("CLEAR_CH13_DI_COUNTER");
                    io.dconCmdList.Add("$00CD");

                    io.dconTitleList.Add("READ_CH13_DI_COUNTER");
                    io.dconCmdList.Add("#00D"); //20111202

                    io.dconTitleList.Add("CLEAR_CH14_DI_COUNTER");
                    io.dconCmdList.Add("$00CE");

                    io.dconTitleList.Add("READ_CH14_DI_COUNTER");
                    io.dconCmdList.Add("#00E"); //20111202

                    io.dconTitleList.Add("CLEAR_CH15_DI_COUNTER");
                    io.dconCmdList.Add("$00CF");

                    io.dconTitleList.Add("READ_CH15_DI_COUNTER");
                    io.dconCmdList.Add("#00F"); //20111202


                    io.dconTitleList.Add("CLEAR_DI_LATCH");
                    io.dconCmdList.Add("$00C");

                    io.dconTitleList.Add("READ_DI");
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("READ_DI_HIGH_LATCH");
                    io.dconCmdList.Add("$00L1");

                    io.dconTitleList.Add("READ_DI_LOW_LATCH");
                    io.dconCmdList.Add("$00L0");

                    io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~002");

                    io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~0030FA");

                    io.dconTitleList.Add("READ_WDT_STATUS");
                    io.dconCmdList.Add("~000");

                    io.dconTitleList.Add("CLEAR_WDT_ALARM");
                    io.dconCmdList.Add("~001");

                    io.dconTitleList.Add("HOST_OK");
                    io.dconCmdList.Add("~**");

                    io.hasDCONCmdList = true;
                    break;

                // 7060 has four DI counters, CH0 to CH3, with the DO group and the watchdog group.
                // Apart from the output value and the number of counters it has the same layout as
                // 7054.
                case "7060":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001400600");

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("OUTPUT_DO");
                    io.dconCmdList.Add("@00F");

                    io.dconTitleList.Add("READ_DO");
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("SET_DO_POWER_ON");
                    io.dconCmdList.Add("~005P");

                    io.dconTitleList.Add("READ_DO_POWER_ON");
                    io.dconCmdList.Add("~004P");

                    io.dconTitleList.Add("SET_DO_SAFE_VALUE");
                    io.dconCmdList.Add("~005S");

                    io.dconTitleList.Add("READ_DO_SAFE_VALUE");
                    io.dconCmdList.Add("~004S");

                    io.dconTitleList.Add("SET_DI_REVERSE");
                    io.dconCmdList.Add("~00D01");

                    io.dconTitleList.Add("GET_DI_REVERSE");
                    io.dconCmdList.Add("~00D");

                    io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
                    io.dconCmdList.Add("$00C0");

                    io.dconTitleList.Add("READ_CH0_DI_COUNTER");
                    io.dconCmdList.Add("#000");  //20111202

                    io.dconTitleList.Add("CLEAR_CH1_DI_COUNTER");
                    io.dconCmdList.Add("$00C1");

                    io.dconTitleList.Add("READ_CH1_DI_COUNTER");
                    io.dconCmdList.Add("#001");  //20111202

                    io.dconTitleList.Add("CLEAR_CH2_DI_COUNTER");
                    io.dconCmdList.Add("$00C2");

                    io.dconTitleList.Add("READ_CH2_DI_COUNTER");
                    io.dconCmdList.Add("#002"); //20111202

                    io.dconTitleList.Add("CLEAR_CH3_DI_COUNTER");
                    io.dconCmdList.Add("$00C3");

                    io.dconTitleList.Add("READ_CH3_DI_COUNTER");
                    io.dconCmdList.Add("#003"); //20111202

                    io.dconTitleList.Add("CLEAR_DI_LATCH");
                    io.dconCmdList.Add("$00C");

                    io.dconTitleList.Add("READ_DI");
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("READ_DI_HIGH_LATCH");
                    io.dconCmdList.Add("$00L1");

                    io.dconTitleList.Add("READ_DI_LOW_LATCH");
                    io.dconCmdList.Add("$00L0");

                    io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~002");

                    io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~0030FA");

                    io.dconTitleList.Add("READ_WDT_STATUS");
                    io.dconCmdList.Add("~000");

                    io.dconTitleList.Add("CLEAR_WDT_ALARM");
                    io.dconCmdList.Add("~001");

                    io.dconTitleList.Add("HOST_OK");
                    io.dconCmdList.Add("~**");

                    io.hasDCONCmdList = true;
                    break;

                // 7080D has two counter channels, CH0 and CH1, each with counter-enable,
                // input-signal, preset, maximum and CF alarm entries. Module-wide trigger level,
                // signal width, filter, gate, LED and clear entries follow. No watchdog group is
                // added.
                case "7080D":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001510604"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("SET_CH0_COUNTER_ENABLE_STATUS");
                    // A counter-enable set is $005<channel><state> and its read $005<channel>, so
                    // $00501 sets CH0 and $0050 reads it; the read is the start of its own set.
                    io.dconCmdList.Add("$00501");

                    io.dconTitleList.Add("GET_CH0_COUNTER_ENABLE_STATUS");
                    io.dconCmdList.Add("$0050");

                    io.dconTitleList.Add("SET_CH1_COUNTER_ENABLE_STATUS");
                    io.dconCmdList.Add("$00511");

                    io.dconTitleList.Add("GET_CH1_COUNTER_ENABLE_STATUS");
                    io.dconCmdList.Add("$0051");

                    io.dconTitleList.Add("SET_CH0_INPUT_SIGNAL");
                    io.dconCmdList.Add("$00B1");

                    io.dconTitleList.Add("GET_CH0_INPUT_SIGNAL");
                    io.dconCmdList.Add("$00B");

                    io.dconTitleList.Add("SET_CH1_INPUT_SIGNAL");
                    io.dconCmdList.Add("$00B1");

                    io.dconTitleList.Add("GET_CH1_INPUT_SIGNAL");
                    io.dconCmdList.Add("$00B");

                    io.dconTitleList.Add("SET_CH0_PRESET_COUNTER");
                    // A preset set is @00P<channel> plus eight characters, here 00000000, and its
                    // read is @00G<channel>. 7088 uses the same strings for CH0 and CH1 and adds
                    // CH2 to CH7 in the same form.
                    io.dconCmdList.Add("@00P000000000");

                    io.dconTitleList.Add("GET_CH0_PRESET_COUNTER");
                    io.dconCmdList.Add("@00G0");

                    io.dconTitleList.Add("SET_CH1_PRESET_COUNTER");
                    io.dconCmdList.Add("@00P100000000");

                    io.dconTitleList.Add("GET_CH1_PRESET_COUNTER");
                    io.dconCmdList.Add("@00G1");

                    io.dconTitleList.Add("SET_CH0_MAX_COUNTER");
                    // A maximum-counter set is $003<channel> plus the eight characters FFFFFFFF,
                    // and its read is $003<channel>. The same strings reappear in 7088 for CH0 and
                    // CH1.
                    io.dconCmdList.Add("$0030FFFFFFFF");

                    io.dconTitleList.Add("GET_CH0_MAX_COUNTER");
                    io.dconCmdList.Add("$0030");

                    io.dconTitleList.Add("SET_CH1_MAX_COUNTER");
                    io.dconCmdList.Add("$0031FFFFFFFF");

                    io.dconTitleList.Add("GET_CH1_MAX_COUNTER");
                    io.dconCmdList.Add("$0031");

                    io.dconTitleList.Add("SET_HIGH_TRIGGER_LEVEL_VOLTAGE");
                    // The trigger levels use H and L after $001. Each set appends a two-character
                    // value (29 and 09) that the read leaves off.
                    io.dconCmdList.Add("$001H29");

                    io.dconTitleList.Add("GET_HIGH_TRIGGER_LEVEL_VOLTAGE");
                    io.dconCmdList.Add("$001H");

                    io.dconTitleList.Add("SET_LOW_TRIGGER_LEVEL_VOLTAGE");
                    io.dconCmdList.Add("$001L09");

                    io.dconTitleList.Add("GET_LOW_TRIGGER_LEVEL_VOLTAGE");
                    io.dconCmdList.Add("$001L");

                    io.dconTitleList.Add("SET_LOW_SIGNAL_WIDTH");
                    // The signal widths use L and H after $000, and both sets append the
                    // five-character value 00012.
                    io.dconCmdList.Add("$000L00012");

                    io.dconTitleList.Add("GET_LOW_SIGNAL_WIDTH");
                    io.dconCmdList.Add("$000L");

                    io.dconTitleList.Add("SET_HIGH_SIGNAL_WIDTH");
                    io.dconCmdList.Add("$000H00012");

                    io.dconTitleList.Add("GET_HIGH_SIGNAL_WIDTH");
                    io.dconCmdList.Add("$000H");

                    io.dconTitleList.Add("SET_LOW_PASS_FILTER_ENABLE_STATUS");
                    // The filter-enable set appends 1 to $004. Its read, the bare $004, is
                    // SET_CH0_AO_POWERON in 7021.
                    io.dconCmdList.Add("$0041");

                    io.dconTitleList.Add("GET_LOW_PASS_FILTER_ENABLE_STATUS");
                    io.dconCmdList.Add("$004");
                    // The blank line splits this title from its command, but they are still
                    // consecutive Add calls, so the pair stays aligned.
                    io.dconTitleList.Add("SET_GATE_MODE");

                    io.dconCmdList.Add("$00A1");

                    io.dconTitleList.Add("GET_GATE_MODE");
                    io.dconCmdList.Add("$00A");

                    io.dconTitleList.Add("SET_CF_ALARM_MODE");
                    // The CF alarm mode uses the ~ form (~00A0 to set, ~00A to read), while the
                    // per-channel CF values below use @.
                    io.dconCmdList.Add("~00A0");

                    io.dconTitleList.Add("GET_CF_ALARM_MODE");
                    io.dconCmdList.Add("~00A");

                    io.dconTitleList.Add("SET_CH0_CF_ALARM_VALUE");
                    // CH0 and CH1 CF alarm values use different letters, PA and SA, with the same
                    // eight-character FFFFFFFF value. They are read back with RP and RA, so the
                    // channel is coded by the letter, not by a digit.
                    io.dconCmdList.Add("@00PAFFFFFFFF");

                    io.dconTitleList.Add("GET_CH0_CF_ALARM_VALUE");
                    io.dconCmdList.Add("@00RP");

                    io.dconTitleList.Add("SET_CH1_CF_ALARM_VALUE");
                    io.dconCmdList.Add("@00SAFFFFFFFF");

                    io.dconTitleList.Add("GET_CH1_CF_ALARM_VALUE");
                    io.dconCmdList.Add("@00RA");

                    io.dconTitleList.Add("READ_CF_ALARM_DO_STATUS");
                    io.dconCmdList.Add("@00DI");

                    io.dconTitleList.Add("SET_CF_DO_OUTPUT");
                    io.dconCmdList.Add("@00DO03");

                    io.dconTitleList.Add("SET_CH0_CF_ALARM_STATUS");
                    // The alarm status per channel is @00EA plus the channel digit. 7003's @00EAL
                    // ends in L instead of a digit.
                    io.dconCmdList.Add("@00EA0");

                    io.dconTitleList.Add("SET_CH1_CF_ALARM_STATUS");
                    io.dconCmdList.Add("@00EA1");

                    io.dconTitleList.Add("CLEAR_CH0_COUNTER");
                    // A counter clear is $006 plus the channel digit. 7088 repeats these two and
                    // adds $0062 to $0067.
                    io.dconCmdList.Add("$0060");

                    io.dconTitleList.Add("CLEAR_CH1_COUNTER");
                    io.dconCmdList.Add("$0061");

                    io.dconTitleList.Add("READ_CH0_COUNTER_FREQ");
                    // The frequency reads reuse the #00<channel> form of the analogue input reads.
                    io.dconCmdList.Add("#000"); //20111202

                    io.dconTitleList.Add("READ_CH1_COUNTER_FREQ");
                    io.dconCmdList.Add("#001"); //20111202

                    io.dconTitleList.Add("SET_LED_MODE");
                    // The LED-mode set appends 2 to $008, the text that is READ_CH0_AO in 7021.
                    // This pair is the last in 7080D.
                    io.dconCmdList.Add("$0082");

                    io.dconTitleList.Add("GET_LED_MODE");
                    io.dconCmdList.Add("$008");

                    io.hasDCONCmdList = true;
                    break;

                // 7088 has eight PWM channels, CH0 to CH7, each with six set/get pairs under
                // $00C<channel>, followed by counters, save, clears, frequency reads and the
                // watchdog group. Each channel's twelve entries sit together, so the CHn block
                // starts at index 8 + 12n: CH0 at 8, CH7 at 92, ending at 103. The whole case adds
                // 164 entries.
                case "7088":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001500600"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("OUTPUT_PWM");
                    // OUTPUT_PWM uses the @00DO stem that other cases title OUTPUT_MFDO, here with
                    // value 80.
                    io.dconCmdList.Add("@00DO80");

                    io.dconTitleList.Add("OUTPUT_SYNC_PWM");
                    // $00Y0 has no channel digit and sits at index 7, just before the CH0 block.
                    io.dconCmdList.Add("$00Y0");

                    io.dconTitleList.Add("SET_CH0_PWM_FREQ");
                    // Each set is $00C<channel><letter><value> and its get the same text without
                    // the value, so $00C0F001000 pairs with $00C0F. The frequency value is six
                    // characters (001000), duty four (50.0) and pulse count four (0001). The
                    // pulse-mode, sync and trigger sets take one character each.
                    io.dconCmdList.Add("$00C0F001000"); //20111202

                    io.dconTitleList.Add("GET_CH0_PWM_FREQ");
                    io.dconCmdList.Add("$00C0F");

                    io.dconTitleList.Add("SET_CH0_PWM_DUTY");
                    io.dconCmdList.Add("$00C0D50.0");

                    io.dconTitleList.Add("GET_CH0_PWM_DUTY");
                    io.dconCmdList.Add("$00C0D");

                    io.dconTitleList.Add("SET_CH0_PULSE_COUNT");
                    io.dconCmdList.Add("$00C0P0001"); //20111202

                    io.dconTitleList.Add("GET_CH0_PULSE_COUNT");
                    io.dconCmdList.Add("$00C0P");

                    io.dconTitleList.Add("SET_CH0_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C0M1");

                    io.dconTitleList.Add("GET_CH0_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C0M");

                    io.dconTitleList.Add("SET_CH0_SYNC_PWM");
                    io.dconCmdList.Add("$00C0N1");

                    io.dconTitleList.Add("GET_CH0_SYNC_PWM");
                    io.dconCmdList.Add("$00C0N");

                    io.dconTitleList.Add("SET_CH0_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C0T0");

                    io.dconTitleList.Add("GET_CH0_DI_TRIGGER_CONFIG");
                    // The CH0 block ends with the T pair. Each later block repeats the same twelve
                    // titles with only the digit after CH and after $00C changed.
                    io.dconCmdList.Add("$00C0T");

                    //20111228-1

                    io.dconTitleList.Add("SET_CH1_PWM_FREQ");
                    // The CH1 block covers indexes 20 to 31, the same twelve entries with channel
                    // digit 1.
                    io.dconCmdList.Add("$00C1F001000"); //20111202

                    io.dconTitleList.Add("GET_CH1_PWM_FREQ");
                    io.dconCmdList.Add("$00C1F");

                    io.dconTitleList.Add("SET_CH1_PWM_DUTY");
                    io.dconCmdList.Add("$00C1D50.0");

                    io.dconTitleList.Add("GET_CH1_PWM_DUTY");
                    io.dconCmdList.Add("$00C1D");

                    io.dconTitleList.Add("SET_CH1_PULSE_COUNT");
                    io.dconCmdList.Add("$00C1P0001"); //20111202


                    io.dconTitleList.Add("GET_CH1_PULSE_COUNT");
                    io.dconCmdList.Add("$00C1P");

                    io.dconTitleList.Add("SET_CH1_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C1M1");

                    io.dconTitleList.Add("GET_CH1_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C1M");

                    io.dconTitleList.Add("SET_CH1_SYNC_PWM");
                    io.dconCmdList.Add("$00C1N1");

                    io.dconTitleList.Add("GET_CH1_SYNC_PWM");
                    io.dconCmdList.Add("$00C1N");

                    io.dconTitleList.Add("SET_CH1_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C1T0");

                    io.dconTitleList.Add("GET_CH1_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C1T");


                    // The CH2 block covers indexes 32 to 43.
                    io.dconTitleList.Add("SET_CH2_PWM_FREQ");
                    io.dconCmdList.Add("$00C2F001000"); //20111202

                    io.dconTitleList.Add("GET_CH2_PWM_FREQ");
                    io.dconCmdList.Add("$00C2F");

                    io.dconTitleList.Add("SET_CH2_PWM_DUTY");
                    io.dconCmdList.Add("$00C2D50.0");

                    io.dconTitleList.Add("GET_CH2_PWM_DUTY");
                    io.dconCmdList.Add("$00C2D");

                    io.dconTitleList.Add("SET_CH2_PULSE_COUNT");
                    io.dconCmdList.Add("$00C2P0001"); //20111202


                    io.dconTitleList.Add("GET_CH2_PULSE_COUNT");
                    io.dconCmdList.Add("$00C2P");

                    io.dconTitleList.Add("SET_CH2_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C2M1");

                    io.dconTitleList.Add("GET_CH2_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C2M");

                    io.dconTitleList.Add("SET_CH2_SYNC_PWM");
                    io.dconCmdList.Add("$00C2N1");

                    io.dconTitleList.Add("GET_CH2_SYNC_PWM");
                    io.dconCmdList.Add("$00C2N");

                    io.dconTitleList.Add("SET_CH2_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C2T0");

                    io.dconTitleList.Add("GET_CH2_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C2T");

                    // The CH3 block covers indexes 44 to 55.
                    io.dconTitleList.Add("SET_CH3_PWM_FREQ");
                    io.dconCmdList.Add("$00C3F001000"); //20111202

                    io.dconTitleList.Add("GET_CH3_PWM_FREQ");
                    io.dconCmdList.Add("$00C3F");

                    io.dconTitleList.Add("SET_CH3_PWM_DUTY");
                    io.dconCmdList.Add("$00C3D50.0");

                    io.dconTitleList.Add("GET_CH3_PWM_DUTY");
                    io.dconCmdList.Add("$00C3D");

                    io.dconTitleList.Add("SET_CH3_PULSE_COUNT");
                    io.dconCmdList.Add("$00C3P0001"); //20111202

                    io.dconTitleList.Add("GET_CH3_PULSE_COUNT");
                    io.dconCmdList.Add("$00C3P");

                    io.dconTitleList.Add("SET_CH3_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C3M1");

                    io.dconTitleList.Add("GET_CH3_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C3M");

                    io.dconTitleList.Add("SET_CH3_SYNC_PWM");
                    io.dconCmdList.Add("$00C3N1");

                    io.dconTitleList.Add("GET_CH3_SYNC_PWM");
                    io.dconCmdList.Add("$00C3N");

                    io.dconTitleList.Add("SET_CH3_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C3T0");

                    io.dconTitleList.Add("GET_CH3_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C3T");

                    // The CH4 block covers indexes 56 to 67.
                    io.dconTitleList.Add("SET_CH4_PWM_FREQ");
                    io.dconCmdList.Add("$00C4F001000"); //20111202

                    io.dconTitleList.Add("GET_CH4_PWM_FREQ");
                    io.dconCmdList.Add("$00C4F");

                    io.dconTitleList.Add("SET_CH4_PWM_DUTY");
                    io.dconCmdList.Add("$00C4D50.0");

                    io.dconTitleList.Add("GET_CH4_PWM_DUTY");
                    io.dconCmdList.Add("$00C4D");

                    io.dconTitleList.Add("SET_CH4_PULSE_COUNT");
                    io.dconCmdList.Add("$00C4P0001"); //20111202

                    io.dconTitleList.Add("GET_CH4_PULSE_COUNT");
                    io.dconCmdList.Add("$00C4P");

                    io.dconTitleList.Add("SET_CH4_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C4M1");

                    io.dconTitleList.Add("GET_CH4_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C4M");

                    io.dconTitleList.Add("SET_CH4_SYNC_PWM");
                    io.dconCmdList.Add("$00C4N1");

                    io.dconTitleList.Add("GET_CH4_SYNC_PWM");
                    io.dconCmdList.Add("$00C4N");

                    io.dconTitleList.Add("SET_CH4_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C4T0");

                    io.dconTitleList.Add("GET_CH4_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C4T");

                    // The CH5 block covers indexes 68 to 79.
                    io.dconTitleList.Add("SET_CH5_PWM_FREQ");
                    io.dconCmdList.Add("$00C5F001000"); //20111202

                    io.dconTitleList.Add("GET_CH5_PWM_FREQ");
                    io.dconCmdList.Add("$00C5F");

                    io.dconTitleList.Add("SET_CH5_PWM_DUTY");
                    io.dconCmdList.Add("$00C5D50.0");

                    io.dconTitleList.Add("GET_CH5_PWM_DUTY");
                    io.dconCmdList.Add("$00C5D");

                    io.dconTitleList.Add("SET_CH5_PULSE_COUNT");
                    io.dconCmdList.Add("$00C5P0001"); //20111202

                    io.dconTitleList.Add("GET_CH5_PULSE_COUNT");
                    io.dconCmdList.Add("$00C5P");

                    io.dconTitleList.Add("SET_CH5_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C5M1");

                    io.dconTitleList.Add("GET_CH5_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C5M");

                    io.dconTitleList.Add("SET_CH5_SYNC_PWM");
                    io.dconCmdList.Add("$00C5N1");

                    io.dconTitleList.Add("GET_CH5_SYNC_PWM");
                    io.dconCmdList.Add("$00C5N");

                    io.dconTitleList.Add("SET_CH5_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C5T0");

                    io.dconTitleList.Add("GET_CH5_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C5T");

                    // The CH6 block covers indexes 80 to 91.
                    io.dconTitleList.Add("SET_CH6_PWM_FREQ");
                    io.dconCmdList.Add("$00C6F001000"); //20111202

                    io.dconTitleList.Add("GET_CH6_PWM_FREQ");
                    io.dconCmdList.Add("$00C6F");

                    io.dconTitleList.Add("SET_CH6_PWM_DUTY");
                    io.dconCmdList.Add("$00C6D50.0");

                    io.dconTitleList.Add("GET_CH6_PWM_DUTY");
                    io.dconCmdList.Add("$00C6D");

                    io.dconTitleList.Add("SET_CH6_PULSE_COUNT");
                    io.dconCmdList.Add("$00C6P0001"); //20111202

                    io.dconTitleList.Add("GET_CH6_PULSE_COUNT");
                    io.dconCmdList.Add("$00C6P");

                    io.dconTitleList.Add("SET_CH6_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C6M1");

                    io.dconTitleList.Add("GET_CH6_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C6M");

                    io.dconTitleList.Add("SET_CH6_SYNC_PWM");
                    io.dconCmdList.Add("$00C6N1");

                    io.dconTitleList.Add("GET_CH6_SYNC_PWM");
                    io.dconCmdList.Add("$00C6N");

                    io.dconTitleList.Add("SET_CH6_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C6T0");

                    io.dconTitleList.Add("GET_CH6_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C6T");

                    // The CH7 block covers indexes 92 to 103, the last of the per-channel PWM
                    // entries.
                    io.dconTitleList.Add("SET_CH7_PWM_FREQ");
                    io.dconCmdList.Add("$00C7F001000"); //20111202

                    io.dconTitleList.Add("GET_CH7_PWM_FREQ");
                    io.dconCmdList.Add("$00C7F");

                    io.dconTitleList.Add("SET_CH7_PWM_DUTY");
                    io.dconCmdList.Add("$00C7D50.0");

                    io.dconTitleList.Add("GET_CH7_PWM_DUTY");
                    io.dconCmdList.Add("$00C7D");

                    io.dconTitleList.Add("SET_CH7_PULSE_COUNT");
                    io.dconCmdList.Add("$00C7P0001"); //20111202

                    io.dconTitleList.Add("GET_CH7_PULSE_COUNT");
                    io.dconCmdList.Add("$00C7P");

                    io.dconTitleList.Add("SET_CH7_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C7M1");

                    io.dconTitleList.Add("GET_CH7_PWM_PULSE_MODE");
                    io.dconCmdList.Add("$00C7M");

                    io.dconTitleList.Add("SET_CH7_SYNC_PWM");
                    io.dconCmdList.Add("$00C7N1");

                    io.dconTitleList.Add("GET_CH7_SYNC_PWM");
                    io.dconCmdList.Add("$00C7N");

                    io.dconTitleList.Add("SET_CH7_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C7T0");

                    io.dconTitleList.Add("GET_CH7_DI_TRIGGER_CONFIG");
                    io.dconCmdList.Add("$00C7T");

                    // The channel-enable pair takes indexes 104 and 105. From 106 each counter
                    // channel gets four entries (preset set and get, maximum set and get), so CHn
                    // starts at 106 + 4n and CH7 ends at 137.
                    io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$005FF");

                    io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$006");

                    io.dconTitleList.Add("SET_CH0_PRESET_COUNTER");
                    io.dconCmdList.Add("@00P000000000");

                    io.dconTitleList.Add("GET_CH0_PRESET_COUNTER");
                    io.dconCmdList.Add("@00G0");

                    io.dconTitleList.Add("SET_CH0_MAX_COUNTER");
                    io.dconCmdList.Add("$0030FFFFFFFF");

                    io.dconTitleList.Add("GET_CH0_MAX_COUNTER");
                    io.dconCmdList.Add("$0030");

                    io.dconTitleList.Add("SET_CH1_PRESET_COUNTER");
                    io.dconCmdList.Add("@00P100000000");

                    io.dconTitleList.Add("GET_CH1_PRESET_COUNTER");
                    io.dconCmdList.Add("@00G1");

                    io.dconTitleList.Add("SET_CH1_MAX_COUNTER");
                    io.dconCmdList.Add("$0031FFFFFFFF");

                    io.dconTitleList.Add("GET_CH1_MAX_COUNTER");
                    io.dconCmdList.Add("$0031");
                    // A blank line splits this title from its command, but the next call is still
                    // the CH2 preset Add, so the pair stays aligned.
                    io.dconTitleList.Add("SET_CH2_PRESET_COUNTER");

                    io.dconCmdList.Add("@00P200000000");

                    io.dconTitleList.Add("GET_CH2_PRESET_COUNTER");
                    io.dconCmdList.Add("@00G2");

                    io.dconTitleList.Add("SET_CH2_MAX_COUNTER");
                    io.dconCmdList.Add("$0032FFFFFFFF");

                    io.dconTitleList.Add("GET_CH2_MAX_COUNTER");
                    io.dconCmdList.Add("$0032");

                    io.dconTitleList.Add("SET_CH3_PRESET_COUNTER");
                    io.dconCmdList.Add("@00P300000000");

                    io.dconTitleList.Add("GET_CH3_PRESET_COUNTER");
                    io.dconCmdList.Add("@00G3");

                    io.dconTitleList.Add("SET_CH3_MAX_COUNTER");
                    io.dconCmdList.Add("$0033FFFFFFFF");

                    io.dconTitleList.Add("GET_CH3_MAX_COUNTER");
                    io.dconCmdList.Add("$0033");

                    io.dconTitleList.Add("SET_CH4_PRESET_COUNTER");
                    io.dconCmdList.Add("@00P400000000");

                    io.dconTitleList.Add("GET_CH4_PRESET_COUNTER");
                    io.dconCmdList.Add("@00G4");

                    io.dconTitleList.Add("SET_CH4_MAX_COUNTER");
                    io.dconCmdList.Add("$0034FFFFFFFF");

                    io.dconTitleList.Add("GET_CH4_MAX_COUNTER");
                    io.dconCmdList.Add("$0034");

                    io.dconTitleList.Add("SET_CH5_PRESET_COUNTER");
                    io.dconCmdList.Add("@00P500000000");

                    io.dconTitleList.Add("GET_CH5_PRESET_COUNTER");
                    io.dconCmdList.Add("@00G5");

                    io.dconTitleList.Add("SET_CH5_MAX_COUNTER");
                    io.dconCmdList.Add("$0035FFFFFFFF");

                    io.dconTitleList.Add("GET_CH5_MAX_COUNTER");
                    io.dconCmdList.Add("$0035");

                    io.dconTitleList.Add("SET_CH6_PRESET_COUNTER");
                    io.dconCmdList.Add("@00P600000000");

                    io.dconTitleList.Add("GET_CH6_PRESET_COUNTER");
                    io.dconCmdList.Add("@00G6");

                    io.dconTitleList.Add("SET_CH6_MAX_COUNTER");
                    io.dconCmdList.Add("$0036FFFFFFFF");

                    io.dconTitleList.Add("GET_CH6_MAX_COUNTER");
                    io.dconCmdList.Add("$0036");

                    io.dconTitleList.Add("SET_CH7_PRESET_COUNTER");
                    io.dconCmdList.Add("@00P700000000");

                    io.dconTitleList.Add("GET_CH7_PRESET_COUNTER");
                    io.dconCmdList.Add("@00G7");

                    io.dconTitleList.Add("SET_CH7_MAX_COUNTER");
                    io.dconCmdList.Add("$0037FFFFFFFF");

                    io.dconTitleList.Add("GET_CH7_MAX_COUNTER");
                    io.dconCmdList.Add("$0037");


                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD05");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    io.dconTitleList.Add("SET_SAVE_PWM_CONFIG");
                    // $00W carries no channel or value. It comes after the counter entries, at
                    // index 140, not beside the PWM blocks.
                    io.dconCmdList.Add("$00W");

                    //20100104
                    io.dconTitleList.Add("CLEAR_CH0_COUNTER");
                    // The clears $0060 to $0067 take indexes 141 to 148. In 7026 and 7028, $0060
                    // is READ_CH0_LAST_AO.
                    io.dconCmdList.Add("$0060");

                    io.dconTitleList.Add("CLEAR_CH1_COUNTER");
                    io.dconCmdList.Add("$0061");

                    io.dconTitleList.Add("CLEAR_CH2_COUNTER");
                    io.dconCmdList.Add("$0062");

                    io.dconTitleList.Add("CLEAR_CH3_COUNTER");
                    io.dconCmdList.Add("$0063");

                    io.dconTitleList.Add("CLEAR_CH4_COUNTER");
                    io.dconCmdList.Add("$0064");

                    io.dconTitleList.Add("CLEAR_CH5_COUNTER");
                    io.dconCmdList.Add("$0065");

                    io.dconTitleList.Add("CLEAR_CH6_COUNTER");
                    io.dconCmdList.Add("$0066");

                    io.dconTitleList.Add("CLEAR_CH7_COUNTER");
                    io.dconCmdList.Add("$0067");

                    //20100104 add
                    io.dconTitleList.Add("READ_PWM_DIO_STATUS");
                    io.dconCmdList.Add("@00DI");

                    io.dconTitleList.Add("READ_CH0_COUNTER_FREQ");
                    // The frequency reads #000 to #007 take indexes 150 to 157, after
                    // READ_PWM_DIO_STATUS at 149.
                    io.dconCmdList.Add("#000"); //20111202

                    io.dconTitleList.Add("READ_CH1_COUNTER_FREQ");
                    io.dconCmdList.Add("#001"); //20111202

                    io.dconTitleList.Add("READ_CH2_COUNTER_FREQ");
                    io.dconCmdList.Add("#002"); //20111202

                    io.dconTitleList.Add("READ_CH3_COUNTER_FREQ");
                    io.dconCmdList.Add("#003"); //20111202

                    io.dconTitleList.Add("READ_CH4_COUNTER_FREQ");
                    io.dconCmdList.Add("#004"); //20111202

                    io.dconTitleList.Add("READ_CH5_COUNTER_FREQ");
                    io.dconCmdList.Add("#005"); //20111202

                    io.dconTitleList.Add("READ_CH6_COUNTER_FREQ");
                    io.dconCmdList.Add("#006"); //20111202

                    io.dconTitleList.Add("READ_CH7_COUNTER_FREQ");
                    io.dconCmdList.Add("#007"); //20111202

                    io.dconTitleList.Add("GET_DI_REVERSE");
                    // The DI reverse read appears here without the SET_DI_REVERSE entry that other
                    // cases place before it.
                    io.dconCmdList.Add("~00D");

                    io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~002");

                    io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~0030FA");

                    io.dconTitleList.Add("READ_WDT_STATUS");
                    io.dconCmdList.Add("~000");

                    io.dconTitleList.Add("CLEAR_WDT_ALARM");
                    io.dconCmdList.Add("~001");

                    io.dconTitleList.Add("HOST_OK");
                    io.dconCmdList.Add("~**");

                    io.hasDCONCmdList = true;
                    break;

                // GPS721 has the DO group, a GPS mode pair, a GPS data read and the watchdog
                // group, with no protocol pair and no response delay. READ_GPS_DATA's #00 is the
                // shortest # command in the method.
                case "GPS721":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001400600"); //20111202

                    io.dconTitleList.Add("OUTPUT_DO");
                    io.dconCmdList.Add("@000");

                    io.dconTitleList.Add("READ_DO");
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("SET_DO_POWER_ON");
                    io.dconCmdList.Add("~005P");

                    io.dconTitleList.Add("READ_DO_POWER_ON");
                    io.dconCmdList.Add("~004P");

                    io.dconTitleList.Add("SET_DO_SAFE_VALUE");
                    io.dconCmdList.Add("~005S");

                    io.dconTitleList.Add("READ_DO_SAFE_VALUE");
                    io.dconCmdList.Add("~004S");

                    io.dconTitleList.Add("SET_GPS_MODE");
                    // The GPS mode uses ~00M, while GET_MODULE_NAME in the same case is $00M; they
                    // differ only in the leading symbol.
                    io.dconCmdList.Add("~00M1");

                    io.dconTitleList.Add("GET_GPS_MODE");
                    io.dconCmdList.Add("~00M");

                    io.dconTitleList.Add("READ_GPS_DATA");
                    io.dconCmdList.Add("#00");

                    io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~002");

                    io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~0030FA");

                    io.dconTitleList.Add("READ_WDT_STATUS");
                    io.dconCmdList.Add("~000");

                    io.dconTitleList.Add("CLEAR_WDT_ALARM");
                    io.dconCmdList.Add("~001");

                    io.dconTitleList.Add("HOST_OK");
                    io.dconCmdList.Add("~**");

                    io.hasDCONCmdList = true;
                    break;

                // tR5 has the DO group with a two-character output value, a response delay and the
                // watchdog group, and no DI or counter entries.
                case "tR5":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001400600"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("OUTPUT_DO");
                    io.dconCmdList.Add("@0000");

                    io.dconTitleList.Add("READ_DO");
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("SET_DO_POWER_ON");
                    io.dconCmdList.Add("~005P");

                    io.dconTitleList.Add("READ_DO_POWER_ON");
                    io.dconCmdList.Add("~004P");

                    io.dconTitleList.Add("SET_DO_SAFE_VALUE");
                    io.dconCmdList.Add("~005S");

                    io.dconTitleList.Add("READ_DO_SAFE_VALUE");
                    io.dconCmdList.Add("~004S");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD05");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~002");

                    io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~0030FA");

                    io.dconTitleList.Add("READ_WDT_STATUS");
                    io.dconCmdList.Add("~000");

                    io.dconTitleList.Add("CLEAR_WDT_ALARM");
                    io.dconCmdList.Add("~001");

                    io.dconTitleList.Add("HOST_OK");
                    io.dconCmdList.Add("~**");

                    io.hasDCONCmdList = true;
                    break;

                // tP3R3 has the DO group plus three DI counters, CH0 to CH2, in the
                // $00C<channel>/#00<channel> form, with DI latch entries and the watchdog group.
                // Its READ_DO and READ_DI are both @00.
                case "tP3R3":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001400700"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("OUTPUT_DO");
                    io.dconCmdList.Add("@000");

                    io.dconTitleList.Add("READ_DO");
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("SET_DO_POWER_ON");
                    io.dconCmdList.Add("~005P");

                    io.dconTitleList.Add("READ_DO_POWER_ON");
                    io.dconCmdList.Add("~004P");

                    io.dconTitleList.Add("SET_DO_SAFE_VALUE");
                    io.dconCmdList.Add("~005S");

                    io.dconTitleList.Add("READ_DO_SAFE_VALUE");
                    io.dconCmdList.Add("~004S");

                    io.dconTitleList.Add("SET_DI_REVERSE");
                    io.dconCmdList.Add("~00D01");

                    io.dconTitleList.Add("GET_DI_REVERSE");
                    io.dconCmdList.Add("~00D");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD05");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
                    io.dconCmdList.Add("$00C0");

                    io.dconTitleList.Add("READ_CH0_DI_COUNTER");
                    io.dconCmdList.Add("#000"); ///20111202

                    io.dconTitleList.Add("CLEAR_CH1_DI_COUNTER");
                    io.dconCmdList.Add("$00C1");

                    io.dconTitleList.Add("READ_CH1_DI_COUNTER");
                    io.dconCmdList.Add("#001"); /////20111202

                    io.dconTitleList.Add("CLEAR_CH2_DI_COUNTER");
                    io.dconCmdList.Add("$00C2");

                    io.dconTitleList.Add("READ_CH2_DI_COUNTER");
                    io.dconCmdList.Add("#002"); //20111202

                    io.dconTitleList.Add("CLEAR_DI_LATCH");
                    io.dconCmdList.Add("$00C");

                    io.dconTitleList.Add("READ_DI");
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("READ_DI_HIGH_LATCH");
                    io.dconCmdList.Add("$00L1");

                    io.dconTitleList.Add("READ_DI_LOW_LATCH");
                    io.dconCmdList.Add("$00L0");

                    io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~002");

                    io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~0030FA");

                    io.dconTitleList.Add("READ_WDT_STATUS");
                    io.dconCmdList.Add("~000");

                    io.dconTitleList.Add("CLEAR_WDT_ALARM");
                    io.dconCmdList.Add("~001");

                    io.dconTitleList.Add("HOST_OK");
                    io.dconCmdList.Add("~**");

                    io.hasDCONCmdList = true;
                    break;

                // tP4A4 has the same layout as tP3R3, with four counters (CH0 to CH3) and the
                // one-character output value F instead of 0.
                case "tP4A4":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001400700"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("OUTPUT_DO");
                    io.dconCmdList.Add("@00F");

                    io.dconTitleList.Add("READ_DO");
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("SET_DO_POWER_ON");
                    io.dconCmdList.Add("~005P");

                    io.dconTitleList.Add("READ_DO_POWER_ON");
                    io.dconCmdList.Add("~004P");

                    io.dconTitleList.Add("SET_DO_SAFE_VALUE");
                    io.dconCmdList.Add("~005S");

                    io.dconTitleList.Add("READ_DO_SAFE_VALUE");
                    io.dconCmdList.Add("~004S");

                    io.dconTitleList.Add("SET_DI_REVERSE");
                    io.dconCmdList.Add("~00D01");

                    io.dconTitleList.Add("GET_DI_REVERSE");
                    io.dconCmdList.Add("~00D");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD05");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
                    io.dconCmdList.Add("$00C0");

                    io.dconTitleList.Add("READ_CH0_DI_COUNTER");
                    io.dconCmdList.Add("#000"); //20111202

                    io.dconTitleList.Add("CLEAR_CH1_DI_COUNTER");
                    io.dconCmdList.Add("$00C1");

                    io.dconTitleList.Add("READ_CH1_DI_COUNTER");
                    io.dconCmdList.Add("#001");

                    io.dconTitleList.Add("CLEAR_CH2_DI_COUNTER");
                    io.dconCmdList.Add("$00C2");

                    io.dconTitleList.Add("READ_CH2_DI_COUNTER");
                    io.dconCmdList.Add("#002"); //20111202

                    io.dconTitleList.Add("CLEAR_CH3_DI_COUNTER");
                    io.dconCmdList.Add("$00C3");

                    io.dconTitleList.Add("READ_CH3_DI_COUNTER");
                    io.dconCmdList.Add("#003"); //20111202

                    io.dconTitleList.Add("CLEAR_DI_LATCH");
                    io.dconCmdList.Add("$00C");

                    io.dconTitleList.Add("READ_DI");
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("READ_DI_HIGH_LATCH");
                    io.dconCmdList.Add("$00L1");

                    io.dconTitleList.Add("READ_DI_LOW_LATCH");
                    io.dconCmdList.Add("$00L0");

                    io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~002");

                    io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~0030FA");

                    io.dconTitleList.Add("READ_WDT_STATUS");
                    io.dconCmdList.Add("~000");

                    io.dconTitleList.Add("CLEAR_WDT_ALARM");
                    io.dconCmdList.Add("~001");

                    io.dconTitleList.Add("HOST_OK");
                    io.dconCmdList.Add("~**");

                    io.hasDCONCmdList = true;
                    break;

                // tAD4P2C2 has four input ranges (code 09) and four reads. Alarm limits and alarm
                // entries cover CH0 and CH1 only. It also has two DI counters in the @00CEC/@00REC
                // form, a multi-function output and the watchdog group.
                case "tAD4P2C2":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001000600"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("OUTPUT_MFDO");
                    io.dconCmdList.Add("@00DO00");

                    io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$0050F");

                    io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$006");

                    io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
                    io.dconCmdList.Add("$007C0R09");

                    io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
                    io.dconCmdList.Add("$008C0");

                    io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
                    io.dconCmdList.Add("$007C1R09");

                    io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
                    io.dconCmdList.Add("$008C1");

                    io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
                    io.dconCmdList.Add("$007C2R09");

                    io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
                    io.dconCmdList.Add("$008C2");

                    io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
                    io.dconCmdList.Add("$007C3R09");

                    io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
                    io.dconCmdList.Add("$008C3");

                    io.dconTitleList.Add("SET_CH0_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    // The limits have one integer digit and four decimals (±5.0000), unlike the
                    // two-and-three layout of 7003 and 7026. CH0 and CH1 get the same symmetric
                    // pair.
                    io.dconCmdList.Add("@00HI+5.0000C0"); //20111202

                    io.dconTitleList.Add("GET_CH0_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RHC0");

                    io.dconTitleList.Add("SET_CH0_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00LO-5.0000C0");//20111202

                    io.dconTitleList.Add("GET_CH0_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RLC0");

                    io.dconTitleList.Add("SET_CH1_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    io.dconCmdList.Add("@00HI+5.0000C1");//20111202

                    io.dconTitleList.Add("GET_CH1_SIMPLE_AI_HIGH_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RHC1");

                    io.dconTitleList.Add("SET_CH1_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00LO-5.0000C1");//20111202

                    io.dconTitleList.Add("GET_CH1_SIMPLE_AI_LOW_ALARM_LIMIT");
                    io.dconCmdList.Add("@00RLC1");

                    io.dconTitleList.Add("SET_MF_DO_POWERON_SAFE_VALUE");
                    io.dconCmdList.Add("~0050000");

                    io.dconTitleList.Add("READ_MF_DO_POWERON_SAFE_VALUE");
                    io.dconCmdList.Add("~004");

                    io.dconTitleList.Add("SET_DI_REVERSE");
                    io.dconCmdList.Add("~00D01");

                    io.dconTitleList.Add("GET_DI_REVERSE");
                    io.dconCmdList.Add("~00D");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD05");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");


                    io.dconTitleList.Add("SET_CH0_ENABLE_AI_ALARM_MODE");
                    io.dconCmdList.Add("@00EALC0");

                    io.dconTitleList.Add("SET_CH1_ENABLE_AI_ALARM_MODE");
                    io.dconCmdList.Add("@00EALC1");

                    //20111203
                    io.dconTitleList.Add("SET_CH0_DISABLE_AI_ALARM");
                    io.dconCmdList.Add("@00DAC0");

                    io.dconTitleList.Add("SET_CH1_DISABLE_AI_ALARM");
                    io.dconCmdList.Add("@00DAC1");



                    io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
                    io.dconCmdList.Add("@00CEC0");

                    io.dconTitleList.Add("READ_CH0_DI_COUNTER");
                    // The counter reads use @00REC here, so READ_CH0_DI_COUNTER has different text
                    // than the #000 of the $00C-style cases.
                    io.dconCmdList.Add("@00REC0");

                    io.dconTitleList.Add("CLEAR_CH1_DI_COUNTER");
                    io.dconCmdList.Add("@00CEC1");

                    io.dconTitleList.Add("READ_CH1_DI_COUNTER");
                    io.dconCmdList.Add("@00REC1");

                    io.dconTitleList.Add("CLEAR_CH0_HIGH_ALARM_LATCH");
                    io.dconCmdList.Add("@00CHC0");

                    io.dconTitleList.Add("CLEAR_CH1_HIGH_ALARM_LATCH");
                    io.dconCmdList.Add("@00CHC1");

                    io.dconTitleList.Add("CLEAR_CH0_LOW_ALARM_LATCH");
                    io.dconCmdList.Add("@00CLC0");

                    io.dconTitleList.Add("CLEAR_CH1_LOW_ALARM_LATCH");
                    io.dconCmdList.Add("@00CLC1");

                    io.dconTitleList.Add("CLEAR_DI_LATCH");
                    io.dconCmdList.Add("$00C");

                    io.dconTitleList.Add("READ_CH0_ALARM_MODE");
                    io.dconCmdList.Add("@00RAC0");

                    io.dconTitleList.Add("READ_CH1_ALARM_MODE");
                    io.dconCmdList.Add("@00RAC1");

                    io.dconTitleList.Add("READ_CH0_AI");
                    // The four input reads, #000 to #003, match the four range channels, even
                    // though alarms cover only two.
                    io.dconCmdList.Add("#000"); //20111202


                    io.dconTitleList.Add("READ_CH1_AI");
                    io.dconCmdList.Add("#001"); //20111202

                    io.dconTitleList.Add("READ_CH2_AI");
                    io.dconCmdList.Add("#002"); //20111202

                    io.dconTitleList.Add("READ_CH3_AI");
                    io.dconCmdList.Add("#003"); //20111202

                    io.dconTitleList.Add("READ_SIMPLE_AI_ALARM_DIO_STATUS");
                    io.dconCmdList.Add("@00DI");

                    io.dconTitleList.Add("READ_ALARM_DO_ON");
                    io.dconCmdList.Add("@00RAO");

                    io.dconTitleList.Add("READ_DI_HIGH_LATCH");
                    io.dconCmdList.Add("$00L1");

                    io.dconTitleList.Add("READ_DI_LOW_LATCH");
                    io.dconCmdList.Add("$00L0");

                    io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~002");

                    io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~0030FA");

                    io.dconTitleList.Add("READ_WDT_STATUS");
                    io.dconCmdList.Add("~000");

                    io.dconTitleList.Add("CLEAR_WDT_ALARM");
                    io.dconCmdList.Add("~001");

                    io.dconTitleList.Add("HOST_OK");
                    io.dconCmdList.Add("~**");

                    io.hasDCONCmdList = true;
                    break;

                // tP8 has eight DI counters, CH0 to CH7, with DI reverse, delay and latch entries,
                // and no output or watchdog group.
                case "tP8":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001400680"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("SET_DI_REVERSE");
                    // The DI reverse set appends 00 here, where every other case with this title
                    // appends 01.
                    io.dconCmdList.Add("~00D00");

                    io.dconTitleList.Add("GET_DI_REVERSE");
                    io.dconCmdList.Add("~00D");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD05");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
                    io.dconCmdList.Add("$00C0");

                    io.dconTitleList.Add("READ_CH0_DI_COUNTER");
                    io.dconCmdList.Add("#000"); //20111202

                    io.dconTitleList.Add("CLEAR_CH1_DI_COUNTER");
                    io.dconCmdList.Add("$00C1");

                    io.dconTitleList.Add("READ_CH1_DI_COUNTER");
                    io.dconCmdList.Add("#001"); //20111202

                    io.dconTitleList.Add("CLEAR_CH2_DI_COUNTER");
                    io.dconCmdList.Add("$00C2");

                    io.dconTitleList.Add("READ_CH2_DI_COUNTER");
                    io.dconCmdList.Add("#002"); //20111202

                    io.dconTitleList.Add("CLEAR_CH3_DI_COUNTER");
                    io.dconCmdList.Add("$00C3");

                    io.dconTitleList.Add("READ_CH3_DI_COUNTER");
                    io.dconCmdList.Add("#003");

                    io.dconTitleList.Add("CLEAR_CH4_DI_COUNTER");
                    io.dconCmdList.Add("$00C4");

                    io.dconTitleList.Add("READ_CH4_DI_COUNTER");
                    io.dconCmdList.Add("#004"); //20111202

                    io.dconTitleList.Add("CLEAR_CH5_DI_COUNTER");
                    io.dconCmdList.Add("$00C5");

                    io.dconTitleList.Add("READ_CH5_DI_COUNTER");
                    io.dconCmdList.Add("#005"); //20111202

                    io.dconTitleList.Add("CLEAR_CH6_DI_COUNTER");
                    io.dconCmdList.Add("$00C6");

                    io.dconTitleList.Add("READ_CH6_DI_COUNTER");
                    io.dconCmdList.Add("#006"); //20111202

                    io.dconTitleList.Add("CLEAR_CH7_DI_COUNTER");
                    io.dconCmdList.Add("$00C7");

                    io.dconTitleList.Add("READ_CH7_DI_COUNTER");
                    io.dconCmdList.Add("#007");  //20111202

                    io.dconTitleList.Add("CLEAR_DI_LATCH");
                    io.dconCmdList.Add("$00C");

                    io.dconTitleList.Add("READ_DI");
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("READ_DI_HIGH_LATCH");
                    io.dconCmdList.Add("$00L1");

                    io.dconTitleList.Add("READ_DI_LOW_LATCH");
                    io.dconCmdList.Add("$00L0");

                    io.hasDCONCmdList = true;
                    break;

                // tDA1P1R1 has one AO channel, one DO and one DI counter. Its AO entries use the
                // channel-digit stems of 7026 ($0080, $0040, $0070, ~0050, ~0040, $0060), and its
                // counter uses the $00C0/#000 form.
                case "tDA1P1R1":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001000600"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("OUTPUT_CH0_AO");
                    // The AO output is signed, with two integer digits and three decimals: #, 00,
                    // channel 0, then +04.000.
                    io.dconCmdList.Add("#000+04.000"); //20111202

                    io.dconTitleList.Add("READ_CH0_AO");
                    io.dconCmdList.Add("$0080");

                    io.dconTitleList.Add("OUTPUT_DO");
                    io.dconCmdList.Add("@000");

                    io.dconTitleList.Add("READ_DO");
                    // This READ_DO and the READ_DI below are both @00 in this case.
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("SET_CH0_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$009010");

                    io.dconTitleList.Add("GET_CH0_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$0090");

                    io.dconTitleList.Add("SET_CH0_AO_POWERON");
                    io.dconCmdList.Add("$0040");

                    io.dconTitleList.Add("READ_CH0_AO_POWERON");
                    io.dconCmdList.Add("$0070");

                    io.dconTitleList.Add("SET_CH0_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0050");

                    io.dconTitleList.Add("READ_CH0_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0040");

                    io.dconTitleList.Add("SET_MF_DO_POWERON_SAFE_VALUE");
                    // ~0050000 (MF DO) and ~0050 (AO safe value) are both in this case and differ
                    // only in length.
                    io.dconCmdList.Add("~0050000");

                    io.dconTitleList.Add("READ_MF_DO_POWERON_SAFE_VALUE");
                    io.dconCmdList.Add("~004");

                    io.dconTitleList.Add("SET_DI_REVERSE");
                    io.dconCmdList.Add("~00D01");

                    io.dconTitleList.Add("GET_DI_REVERSE");
                    io.dconCmdList.Add("~00D");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD19");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
                    io.dconCmdList.Add("$00C0");

                    io.dconTitleList.Add("READ_CH0_DI_COUNTER");
                    io.dconCmdList.Add("#000"); //20111202

                    io.dconTitleList.Add("CLEAR_DI_LATCH");
                    io.dconCmdList.Add("$00C");

                    io.dconTitleList.Add("READ_CH0_LAST_AO");
                    io.dconCmdList.Add("$0060");

                    io.dconTitleList.Add("READ_DI");
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("READ_DI_HIGH_LATCH");
                    io.dconCmdList.Add("$00L1");

                    io.dconTitleList.Add("READ_DI_LOW_LATCH");
                    io.dconCmdList.Add("$00L0");

                    io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~002");

                    io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~0030FA");

                    io.dconTitleList.Add("READ_WDT_STATUS");
                    io.dconCmdList.Add("~000");

                    io.dconTitleList.Add("CLEAR_WDT_ALARM");
                    io.dconCmdList.Add("~001");

                    io.dconTitleList.Add("HOST_OK");
                    io.dconCmdList.Add("~**");

                    io.hasDCONCmdList = true;
                    break;

                // tTH8 has eight input channels with range code 60, offsets T01, a display-format
                // pair, three user-defined type pairs and the input reads. It has no DO and no
                // watchdog group.
                case "tTH8":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001000600"); ///20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$005FF");

                    io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$006");

                    io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
                    io.dconCmdList.Add("$007C0R60"); //20111202

                    io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
                    io.dconCmdList.Add("$008C0");

                    io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
                    io.dconCmdList.Add("$007C1R60"); ///20111202

                    io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
                    io.dconCmdList.Add("$008C1");

                    io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
                    io.dconCmdList.Add("$007C2R60");

                    io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
                    io.dconCmdList.Add("$008C2");

                    io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
                    io.dconCmdList.Add("$007C3R60");

                    io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
                    io.dconCmdList.Add("$008C3");

                    io.dconTitleList.Add("SET_CH4_INPUT_RANGE");
                    io.dconCmdList.Add("$007C4R60");

                    io.dconTitleList.Add("GET_CH4_INPUT_RANGE");
                    io.dconCmdList.Add("$008C4");

                    io.dconTitleList.Add("SET_CH5_INPUT_RANGE");
                    io.dconCmdList.Add("$007C5R60"); //20111202

                    io.dconTitleList.Add("GET_CH5_INPUT_RANGE");
                    io.dconCmdList.Add("$008C5");

                    io.dconTitleList.Add("SET_CH6_INPUT_RANGE");
                    io.dconCmdList.Add("$007C6R60"); //20111202

                    io.dconTitleList.Add("GET_CH6_INPUT_RANGE");
                    io.dconCmdList.Add("$008C6");

                    io.dconTitleList.Add("SET_CH7_INPUT_RANGE");
                    io.dconCmdList.Add("$007C7R60"); //20111202

                    io.dconTitleList.Add("GET_CH7_INPUT_RANGE");
                    io.dconCmdList.Add("$008C7");

                    io.dconTitleList.Add("SET_TEMPERATURE_DISPLAY_FORMAT");
                    // The display-format read ~00D is the text other cases use for GET_DI_REVERSE,
                    // and the set adds F.
                    io.dconCmdList.Add("~00DF");

                    io.dconTitleList.Add("GET_TEMPERATURE_DISPLAY_FORMAT");
                    io.dconCmdList.Add("~00D");

                    //20111202
                    io.dconTitleList.Add("SET_CH0_TEMPERATURE_OFFSET");
                    // Each of CH0 to CH7 gets offset T01, in the @00A2/@00A3 form shared with 7015
                    // and 7019Z.
                    io.dconCmdList.Add("@00A2C0T01");

                    io.dconTitleList.Add("GET_CH0_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C0");

                    io.dconTitleList.Add("SET_CH1_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C1T01"); //20111202

                    io.dconTitleList.Add("GET_CH1_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C1");

                    io.dconTitleList.Add("SET_CH2_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C2T01"); //20111202

                    io.dconTitleList.Add("GET_CH2_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C2");

                    io.dconTitleList.Add("SET_CH3_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C3T01");

                    io.dconTitleList.Add("GET_CH3_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C3");

                    io.dconTitleList.Add("SET_CH4_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C4T01");

                    io.dconTitleList.Add("GET_CH4_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C4");

                    io.dconTitleList.Add("SET_CH5_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C5T01");

                    io.dconTitleList.Add("GET_CH5_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C5");

                    io.dconTitleList.Add("SET_CH6_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C6T01");

                    io.dconTitleList.Add("GET_CH6_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C6");

                    io.dconTitleList.Add("SET_CH7_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A2C7T01");

                    io.dconTitleList.Add("GET_CH7_TEMPERATURE_OFFSET");
                    io.dconCmdList.Add("@00A3C7");

                    io.dconTitleList.Add("SET_USER_DEFINE_TYPE_A");
                    // A user-defined type set is @00S<letter>T70 plus a literal payload, and its
                    // read is @00G<letter>T70. The payload is stored as written, not built from
                    // parts.
                    io.dconCmdList.Add("@00SAT70C3A86F00B");
                    // The blank line splits this title from its command, but they are still
                    // consecutive Add calls, so the pair stays aligned.
                    io.dconTitleList.Add("GET_USER_DEFINE_TYPE_A");

                    io.dconCmdList.Add("@00GAT70");


                    io.dconTitleList.Add("SET_USER_DEFINE_TYPE_B");
                    io.dconCmdList.Add("@00SBT70C397AB12C");

                    io.dconTitleList.Add("GET_USER_DEFINE_TYPE_B");
                    io.dconCmdList.Add("@00GBT70");

                    io.dconTitleList.Add("SET_USER_DEFINE_TYPE_C");
                    io.dconCmdList.Add("@00SCT70C3428615B");

                    io.dconTitleList.Add("GET_USER_DEFINE_TYPE_C");
                    io.dconCmdList.Add("@00GCT70");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD05");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");


                    io.dconTitleList.Add("READ_CH0_AI");
                    // The reads #000 to #007 are the last entries of tTH8.
                    io.dconCmdList.Add("#000"); //20111202

                    io.dconTitleList.Add("READ_CH1_AI");
                    io.dconCmdList.Add("#001");

                    io.dconTitleList.Add("READ_CH2_AI");
                    io.dconCmdList.Add("#002"); //20111202

                    io.dconTitleList.Add("READ_CH3_AI");
                    io.dconCmdList.Add("#003"); //20111202

                    io.dconTitleList.Add("READ_CH4_AI");
                    io.dconCmdList.Add("#004"); //20111202

                    io.dconTitleList.Add("READ_CH5_AI");
                    io.dconCmdList.Add("#005"); //20111202

                    io.dconTitleList.Add("READ_CH6_AI");
                    io.dconCmdList.Add("#006"); //20111202

                    io.dconTitleList.Add("READ_CH7_AI");
                    io.dconCmdList.Add("#007"); //20111202

                    io.hasDCONCmdList = true;
                    break;

                // tC8 has the same layout as tR5: the DO group with a two-character output value,
                // a response delay and the watchdog group.
                case "tC8":
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001400600"); //20111202

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("OUTPUT_DO");
                    io.dconCmdList.Add("@0000"); //20111202

                    io.dconTitleList.Add("READ_DO");
                    io.dconCmdList.Add("@00");

                    io.dconTitleList.Add("SET_DO_POWER_ON");
                    io.dconCmdList.Add("~005P");

                    io.dconTitleList.Add("READ_DO_POWER_ON");
                    io.dconCmdList.Add("~004P");

                    io.dconTitleList.Add("SET_DO_SAFE_VALUE");
                    io.dconCmdList.Add("~005S");

                    io.dconTitleList.Add("READ_DO_SAFE_VALUE");
                    io.dconCmdList.Add("~004S");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD05");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~002");

                    io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                    io.dconCmdList.Add("~0030FA");

                    io.dconTitleList.Add("READ_WDT_STATUS");
                    io.dconCmdList.Add("~000");

                    io.dconTitleList.Add("CLEAR_WDT_ALARM");
                    io.dconCmdList.Add("~001");

                    io.dconTitleList.Add("HOST_OK");
                    io.dconCmdList.Add("~**");

                    io.hasDCONCmdList = true;
                    break;

                // An unrecognised ID adds nothing, gives false and leaves hasDCONCmdList exactly
                // as it was. This method only ever sets that flag to true and never clears it, so
                // a true value left by an earlier call survives a later call that matches no case.
                default:
                    known = false;
                    break;
            }

            // Returning known rather than io.hasDCONCmdList reports the outcome of this call
            // alone.
            return known;
        }
        #endregion

    }
}
