/*
 * Holds the Simplified Chinese texts in a 400-slot array, using the same indexes and section
 * ranges as Language_en. The table is filled once in the constructor, and
 * LanguageHelper.get_message looks texts up by index. Each number here has its English counterpart
 * at the same index, so the pair stays in step only if an index is added or removed in both.
 */
namespace QuanoRix
{
    /// <summary>
    /// The zh_cn texts, by the index that LanguageHelper.get_message takes.
    /// </summary>
    public class Language_zh_cn
    {
        /// <summary>
        /// Same size as the English table: indexes 0 to 399 are valid, and every slot not assigned
        /// below stays null.
        /// </summary>
        public string[] messagearr = new string[400];

        /// <summary>
        /// Assigns each used index once, in the same order and grouping as Language_en. That lets
        /// the two constructors be compared side by side, line for line.
        /// </summary>
        public Language_zh_cn()
        {
            // 3 to 243: texts of the first commit's forms and ribbon handlers
            messagearr[3] = "保存失败：";
            messagearr[4] = "保存成功！";
            messagearr[9] = "保存";
            messagearr[11] = "请输入关键词";
            // Ends with a full-width colon and no space, following Chinese punctuation. The
            // English text at 12 ends with a colon and a space instead. 3, 307, 308 and 332 to 338
            // follow the same pattern here.
            messagearr[12] = "错误：";
            messagearr[13] = "没有选择资源，请先选择资源。";
            messagearr[14] = "文件转换失败，请稍后再试。";
            messagearr[15] = "不支持的资源类型，请选择其它资源。";
            messagearr[16] = "课程资源";
            messagearr[17] = "请输入搜索关键词。";
            messagearr[19] = "课程";
            // Messages 22 to 25 are the heading for choosing how to insert, the link and file
            // choices, and the note that playing an inserted link needs the network.
            messagearr[22] = "选择插入方式";
            messagearr[23] = "插入链接";
            messagearr[24] = "插入文件";
            messagearr[25] = "插入链接时，播放需要联网。";
            messagearr[26] = "确定";
            messagearr[27] = "取消";
            messagearr[28] = "查看";
            messagearr[31] = "时间";
            messagearr[33] = "操作";
            messagearr[34] = "问答";
            messagearr[46] = "弹幕已开启";
            messagearr[51] = "班级";
            messagearr[53] = "题号";
            messagearr[54] = "题型";
            messagearr[55] = "题目";
            messagearr[56] = "正确率";
            messagearr[57] = "错误率";
            messagearr[58] = "测验";
            messagearr[59] = "题干不能为空。";
            messagearr[60] = "请填写全部四个选项。";
            messagearr[61] = "请选择正确答案。";
            messagearr[62] = "答案";
            messagearr[63] = "选项";
            // Messages 64 to 66 are single choice, multiple choice and true/false. 239 and 240
            // give the true and false answer texts.
            messagearr[64] = "单选题";
            messagearr[65] = "多选题";
            messagearr[66] = "判断题";
            messagearr[67] = "已提交";
            messagearr[68] = "未提交";
            // Messages 69 and 70 repeat 67 and 68 word for word under separate indexes, as in the
            // English table.
            messagearr[69] = "已提交";
            messagearr[70] = "未提交";
            // Holds only the Chinese measure word for people, with no leading space. The English
            // text at 71 starts with a space because English needs one there.
            messagearr[71] = "人";
            messagearr[72] = "正确率统计";
            messagearr[73] = "提交情况";
            messagearr[74] = "选项统计";
            messagearr[75] = "课堂进行中";
            messagearr[76] = "选择后请重新关闭课件。";
            messagearr[77] = "继续上课";
            messagearr[78] = "结束上课";
            messagearr[96] = "姓名";
            messagearr[117] = "签到";
            messagearr[124] = "未签到";
            messagearr[136] = "保存失败";
            messagearr[137] = "保存成功！";
            messagearr[138] = "问答";
            messagearr[139] = "空间";
            // Messages 140 to 143 read as the share of sign-in, Q&A, quizzes and space in the
            // score.
            messagearr[140] = "签到在成绩中的占比";
            messagearr[141] = "问答在成绩中的占比";
            messagearr[142] = "测验在成绩中的占比";
            messagearr[143] = "空间在成绩中的占比";
            messagearr[144] = "保存设置";
            messagearr[145] = "成绩设置";
            messagearr[146] = "开课时间";
            messagearr[147] = "账号";
            messagearr[148] = "签到时间";
            messagearr[149] = "状态";
            messagearr[150] = "课堂信息";
            messagearr[151] = "签到率";
            messagearr[152] = "已签到";
            messagearr[153] = "签到统计";
            messagearr[154] = "（无内容）";
            messagearr[155] = "附件读取失败";
            messagearr[156] = "编号";
            messagearr[157] = "内容";
            messagearr[158] = "作者";
            messagearr[159] = "类型";
            messagearr[160] = "链接";
            messagearr[161] = "文件";
            messagearr[162] = "已转换";
            messagearr[163] = "SWF路径";
            messagearr[164] = "转换格式";
            messagearr[165] = "页数";
            messagearr[166] = "附件";
            messagearr[168] = "课堂验证码";
            messagearr[172] = "投票主题不能为空。";
            messagearr[173] = "请填写全部四个选项。";
            messagearr[174] = "投票主题";
            messagearr[175] = "选项";
            messagearr[176] = "新建投票";
            messagearr[177] = "已投票";
            messagearr[178] = "投票人数";
            messagearr[179] = "投票结果";
            messagearr[182] = "当前已是最新版本。";
            // Message 183 ends with a space and 184 is only a full-width full stop. So a version v
            // placed between them reads 发现新版本 v。, while the English pair wraps the value in a
            // longer sentence.
            messagearr[183] = "发现新版本 ";
            messagearr[184] = "。";
            messagearr[185] = "是否立即更新？";
            messagearr[186] = "软件更新";
            messagearr[187] = "检查更新";
            messagearr[188] = "当前版本";
            messagearr[194] = "您还没有备课。";
            messagearr[215] = "请先登录。";
            messagearr[219] = "还没有开课，请先开课。";
            messagearr[220] = "已下课。";
            // Like the English text, states the limit of 3 hours and says which button stops the
            // lesson and which continues it, with the button names in corner quotes.
            messagearr[221] = "本次课堂已开始超过3小时。点击“确定”结束该课堂，点击“取消”继续上课。";
            messagearr[222] = "提示";
            messagearr[223] = "投票";
            messagearr[224] = "该课程班级已经在直播中。";
            messagearr[239] = "对";
            messagearr[240] = "错";
            messagearr[242] = "语言设置";
            messagearr[243] = "语言设置成功。";

            // 244 to 279: ribbon labels
            messagearr[244] = "课堂";
            // Messages 244 to 279 are ribbon labels. Pairs such as 247 and 248, 253 and 255, 257
            // and 258, and 267 and 268 name a button and the one that undoes it.
            messagearr[245] = "账号";
            messagearr[246] = "上课";
            messagearr[247] = "登录";
            messagearr[248] = "退出登录";
            messagearr[249] = "新建课件";
            messagearr[250] = "插入资源";
            messagearr[251] = "上传课件";
            messagearr[252] = "下载课件";
            messagearr[253] = "开课";
            messagearr[254] = "课堂码";
            messagearr[255] = "下课";
            messagearr[256] = "推送放映";
            messagearr[257] = "开启弹幕";
            messagearr[258] = "关闭弹幕";
            messagearr[259] = "统计";
            messagearr[260] = "空间";
            messagearr[261] = "反馈";
            messagearr[262] = "成绩设置";
            messagearr[263] = "更新";
            messagearr[264] = "关注";
            messagearr[265] = "直播";
            messagearr[266] = "语言";
            messagearr[267] = "语音字幕";
            messagearr[268] = "关闭字幕";
            messagearr[269] = "测验管理";
            messagearr[270] = "投票管理";

            // 280 to 319: sign-in, lesson, presenting and tools forms
            messagearr[280] = "登录";
            messagearr[281] = "用户名";
            messagearr[282] = "密码";
            // Message 283 says more than its English counterpart: the user is remembered and
            // signed in automatically.
            messagearr[283] = "记住我，自动登录";
            messagearr[284] = "请输入用户名和密码";
            messagearr[285] = "备课";
            messagearr[286] = "章节";
            messagearr[287] = "开课";
            messagearr[288] = "未签到学生";
            messagearr[289] = "请稍候...";
            messagearr[290] = "正在上传幻灯片...";
            messagearr[291] = "上传课件";
            messagearr[292] = "上传";
            messagearr[293] = "课件上传成功";
            messagearr[294] = "下载课件";
            messagearr[295] = "下载并打开";
            messagearr[296] = "标题";
            messagearr[297] = "添加时间";
            messagearr[298] = "请选择一个课件";
            messagearr[299] = "反馈";
            messagearr[300] = "发送";
            messagearr[301] = "请填写反馈内容";
            messagearr[302] = "感谢您的反馈";
            messagearr[303] = "关注我们";
            messagearr[304] = "扫描二维码关注";
            messagearr[305] = "正在下载更新...";
            // Message 306 writes PowerPoint in Latin letters inside the Chinese sentence.
            messagearr[306] = "更新完成，请重新启动PowerPoint。";
            messagearr[307] = "下载失败：";
            messagearr[308] = "解压失败：";

            // 320 to 344: resource forms and viewers
            messagearr[320] = "插入课程资源";
            messagearr[321] = "课程";
            messagearr[322] = "插入";
            messagearr[323] = "预览";
            messagearr[324] = "搜索";
            messagearr[325] = "搜索资源";
            messagearr[326] = "标题";
            messagearr[327] = "格式";
            messagearr[328] = "大小";
            messagearr[329] = "添加时间";
            // Messages 330 and 331 read "previous page" and "next page".
            messagearr[330] = "上一页";
            messagearr[331] = "下一页";
            messagearr[332] = "类型：";
            messagearr[333] = "大小：";
            messagearr[334] = "格式：";
            messagearr[336] = "链接：";
            messagearr[337] = "时间：";
            messagearr[338] = "附件：";

            // 345 to 369: lists, results and voice forms
            messagearr[345] = "作业统计";
            messagearr[346] = "作业名称";
            messagearr[347] = "查看";
            messagearr[348] = "时间";
            messagearr[349] = "添加";
            messagearr[350] = "查看结果";
            messagearr[351] = "投票";
            // Messages 352 to 355 label Q&A results: the title, the reply-count prefix ending in a
            // full-width colon, the name, and the reply text.
            messagearr[352] = "问答结果";
            messagearr[353] = "回复数：";
            messagearr[354] = "姓名";
            messagearr[355] = "回复内容";
            // Messages 356 to 358 label the caption history: its title, the text, and its
            // translation.
            messagearr[356] = "字幕记录";
            messagearr[357] = "内容";
            messagearr[358] = "翻译";
        }
    }
}
