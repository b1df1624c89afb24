/*
 * Holds every English text of the add-in in one array keyed by a fixed index, filled once in the
 * constructor for LanguageHelper.get_message to look up. Language_zh_cn fills exactly the same
 * indexes with the Chinese texts, so the two tables work as a pair: an index set in only one of
 * them gives null in the other. The indexes are grouped in ranges, with gaps left unset.
 */
namespace QuanoRix
{
    /// <summary>
    /// The en texts, by the index that LanguageHelper.get_message takes.
    /// </summary>
    public class Language_en
    {
        /// <summary>
        /// Has 400 slots, so indexes run from 0 to 399, and a larger index throws
        /// IndexOutOfRangeException. Every slot the constructor does not assign stays null, for
        /// example 0 to 2, 335 and 359 to 399.
        /// </summary>
        public string[] messagearr = new string[400];

        /// <summary>
        /// Each used index is assigned exactly once. A second assignment to the same index would
        /// silently replace the first, so check the number before adding a text.
        /// </summary>
        public Language_en()
        {
            // 3 to 243: texts of the first commit's forms and ribbon handlers
            messagearr[3] = "Save failed: ";
            messagearr[4] = "Saved.";
            messagearr[9] = "Save";
            messagearr[11] = "Enter a keyword";
            // Ends with a colon and a space, as 3, 307 and 308 do, so a detail joined after it
            // follows directly. Message 136 is the same failure text as 3 without the separator.
            messagearr[12] = "Error: ";
            messagearr[13] = "No resource selected. Please select a resource first.";
            messagearr[14] = "File conversion failed. Please try again later.";
            messagearr[15] = "Unsupported resource type. Please choose another resource.";
            messagearr[16] = "Course resource";
            messagearr[17] = "Please enter a keyword.";
            messagearr[19] = "Course";
            // Messages 23 and 24 are the two choices under the heading in 22. Message 25 states
            // what the link choice needs when the presentation is played.
            messagearr[22] = "How to insert";
            messagearr[23] = "As a link";
            messagearr[24] = "As a file";
            messagearr[25] = "A link needs the network when it is played.";
            messagearr[26] = "OK";
            messagearr[27] = "Cancel";
            messagearr[28] = "Open";
            messagearr[31] = "Time";
            messagearr[33] = "Action";
            messagearr[34] = "Q&A";
            messagearr[46] = "Barrage on";
            messagearr[51] = "Class";
            // Messages 53 to 58 and 62 to 66 are short quiz labels. 64, 65 and 66 are the three
            // question types, and 239 and 240 are the true and false answers.
            messagearr[53] = "No.";
            messagearr[54] = "Type";
            messagearr[55] = "Question";
            messagearr[56] = "Correct";
            messagearr[57] = "Wrong";
            messagearr[58] = "Quiz";
            // Messages 59 to 61 are the texts for an incomplete question: the question is empty,
            // fewer than four options are filled, or no correct answer is chosen. 172 and 173 are
            // the same kind of texts for a vote.
            messagearr[59] = "The question must not be empty.";
            messagearr[60] = "Please fill in all four options.";
            messagearr[61] = "Please choose the correct answer.";
            messagearr[62] = "Answer";
            messagearr[63] = "Options";
            messagearr[64] = "Single";
            messagearr[65] = "Multiple";
            messagearr[66] = "True/False";
            // Messages 67 and 68 repeat word for word as 69 and 70. They are separate indexes, so
            // either pair can be reworded without touching the other.
            messagearr[67] = "Submitted";
            messagearr[68] = "Not submitted";
            messagearr[69] = "Submitted";
            messagearr[70] = "Not submitted";
            // Starts with a space, so it reads as one phrase after whatever is put in front of it.
            messagearr[71] = " students";
            messagearr[72] = "Correct rate";
            messagearr[73] = "Submissions";
            messagearr[74] = "Choices";
            messagearr[75] = "Lesson in progress";
            messagearr[76] = "Close the presentation again afterwards.";
            messagearr[77] = "Continue";
            messagearr[78] = "Stop the lesson";
            messagearr[96] = "Name";
            messagearr[117] = "Sign-in";
            messagearr[124] = "Absent";
            messagearr[136] = "Save failed";
            messagearr[137] = "Saved.";
            messagearr[138] = "Q&A";
            messagearr[139] = "Space";
            // Messages 140 to 143 each name one share of the score, for sign-in, Q&A, quizzes and
            // space posts. These are the same four parts that 117, 34, 58 and 139 name on their
            // own.
            messagearr[140] = "Share of sign-in in the score";
            messagearr[141] = "Share of Q&A in the score";
            messagearr[142] = "Share of quizzes in the score";
            messagearr[143] = "Share of space posts in the score";
            messagearr[144] = "Save";
            messagearr[145] = "Score settings";
            messagearr[146] = "Start time";
            messagearr[147] = "Account";
            messagearr[148] = "Sign-in time";
            messagearr[149] = "Status";
            messagearr[150] = "Lesson info";
            messagearr[151] = "Rate";
            messagearr[152] = "Signed";
            messagearr[153] = "Sign-in stats";
            messagearr[154] = "(No text)";
            messagearr[155] = "Cannot read the attached files";
            messagearr[156] = "ID";
            messagearr[157] = "Content";
            messagearr[158] = "Author";
            messagearr[159] = "Type";
            messagearr[160] = "Link";
            messagearr[161] = "File";
            messagearr[162] = "Converted";
            messagearr[163] = "SWF path";
            messagearr[164] = "Converted type";
            messagearr[165] = "Pages";
            messagearr[166] = "Files";
            messagearr[168] = "Join code";
            messagearr[172] = "The vote topic must not be empty.";
            messagearr[173] = "Please fill in all four options.";
            messagearr[174] = "Vote topic";
            messagearr[175] = "Options";
            messagearr[176] = "New vote";
            messagearr[177] = "Voted";
            messagearr[178] = "Voters";
            messagearr[179] = "Vote results";
            // Messages 182 to 184 cover both outcomes of the update check. 183 ends with a space
            // and 184 starts with one, so a version v placed between them reads "A new version v
            // is available."
            messagearr[182] = "You have the latest version.";
            messagearr[183] = "A new version ";
            messagearr[184] = " is available.";
            messagearr[185] = "Update now?";
            messagearr[186] = "Update";
            messagearr[187] = "Check for updates";
            messagearr[188] = "Current version";
            messagearr[194] = "You have not prepared a lesson yet.";
            messagearr[215] = "Please sign in first.";
            messagearr[219] = "No lesson is running. Please start the lesson first.";
            messagearr[220] = "The lesson has been stopped.";
            // The limit of 3 hours is written into the text itself. So is the meaning of OK and
            // Cancel, and the zh_cn text at 221 carries both as well.
            messagearr[221] = "This lesson started more than 3 hours ago. OK stops it; Cancel goes on with it.";
            messagearr[222] = "Prompt";
            messagearr[223] = "Vote";
            messagearr[224] = "A live stream is already running for this course and class.";
            messagearr[239] = "True";
            messagearr[240] = "False";
            messagearr[242] = "Language";
            messagearr[243] = "The language has been changed.";

            // 244 to 279: ribbon labels
            messagearr[244] = "Classroom";
            // Messages 244 to 279 are ribbon labels. Several come in pairs where one button undoes
            // the other: 247 and 248, 253 and 255, 257 and 258, and 267 and 268.
            messagearr[245] = "Account";
            messagearr[246] = "Class";
            messagearr[247] = "Sign in";
            messagearr[248] = "Sign out";
            messagearr[249] = "New";
            messagearr[250] = "Resources";
            messagearr[251] = "Upload";
            messagearr[252] = "Download";
            messagearr[253] = "Start lesson";
            messagearr[254] = "Join code";
            messagearr[255] = "Stop lesson";
            messagearr[256] = "Present";
            messagearr[257] = "Barrage on";
            messagearr[258] = "Barrage off";
            messagearr[259] = "Statistics";
            messagearr[260] = "Space";
            messagearr[261] = "Feedback";
            messagearr[262] = "Scores";
            messagearr[263] = "Update";
            messagearr[264] = "Follow";
            messagearr[265] = "Live";
            messagearr[266] = "Language";
            messagearr[267] = "Captions";
            messagearr[268] = "Captions off";
            messagearr[269] = "Quiz list";
            messagearr[270] = "Vote list";

            // 280 to 319: sign-in, lesson, presenting and tools forms
            messagearr[280] = "Sign in";
            // Messages 281 to 284 belong together: the two field labels, the option to be
            // remembered, and the prompt that asks for both fields.
            messagearr[281] = "User name";
            messagearr[282] = "Password";
            messagearr[283] = "Remember me";
            messagearr[284] = "Please enter your user name and password";
            messagearr[285] = "Prepare a lesson";
            messagearr[286] = "Chapter";
            messagearr[287] = "Start the lesson";
            messagearr[288] = "Not signed in yet";
            messagearr[289] = "Please wait...";
            messagearr[290] = "Uploading slides...";
            messagearr[291] = "Upload presentation";
            messagearr[292] = "Upload";
            messagearr[293] = "The presentation has been uploaded";
            messagearr[294] = "Download presentation";
            messagearr[295] = "Download and open";
            messagearr[296] = "Title";
            messagearr[297] = "Added";
            messagearr[298] = "Please choose a presentation";
            messagearr[299] = "Feedback";
            messagearr[300] = "Send";
            messagearr[301] = "Please write your feedback";
            messagearr[302] = "Thank you for your feedback";
            messagearr[303] = "Follow us";
            messagearr[304] = "Scan the QR code to follow us";
            messagearr[305] = "Downloading the update...";
            messagearr[306] = "The update is installed. Please restart PowerPoint.";
            messagearr[307] = "Download failed: ";
            messagearr[308] = "Unpacking failed: ";

            // 320 to 344: resource forms and viewers
            messagearr[320] = "Insert course resource";
            messagearr[321] = "Course";
            messagearr[322] = "Insert";
            messagearr[323] = "Preview";
            messagearr[324] = "Search";
            messagearr[325] = "Search resources";
            messagearr[326] = "Title";
            messagearr[327] = "Format";
            messagearr[328] = "Size";
            messagearr[329] = "Added";
            messagearr[330] = "Previous";
            messagearr[331] = "Next";
            // Messages 332 to 338 are field prefixes that end in a colon and a space. 335 is left
            // unset, so its slot holds null.
            messagearr[332] = "Type: ";
            messagearr[333] = "Size: ";
            messagearr[334] = "Format: ";
            messagearr[336] = "Link: ";
            messagearr[337] = "Time: ";
            messagearr[338] = "Attached files:";

            // 345 to 369: lists, results and voice forms
            messagearr[345] = "Homework statistics";
            messagearr[346] = "Homework";
            messagearr[347] = "View";
            messagearr[348] = "Time";
            messagearr[349] = "Add";
            messagearr[350] = "Results";
            messagearr[351] = "Votes";
            messagearr[352] = "Q&A result";
            messagearr[353] = "Replies: ";
            messagearr[354] = "Name";
            messagearr[355] = "Reply";
            messagearr[356] = "Caption history";
            messagearr[357] = "Text";
            messagearr[358] = "Translation";
        }
    }
}
