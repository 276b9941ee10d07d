/*
 * Holds one pending fan letter: its id, a wait value, twenty text fields and private copies of a
 * comic and a publisher. Init fills the text fields from the player's current state. Execute turns
 * the letter into a notice, a news window and a fan letter window, all queued on ap.subEvent.
 * ExecuteBonus runs the letter's bonus script against the copies. Save and Load write and read the
 * fields in the same order; Init or Load must run first, because args_ is null until then.
 */
using System;
using java.io;
using java.util;
using bririlin.unity.util;
using main;
using mySystem.io;
using mySystem.ui;
using script;
using system;
using Canvas = bririlin.unity.ui.Canvas;

namespace resource
{
    public class FanLetterEvent
    {
        public int fanLetterId_;
        public int wait_;//このウェイト時間を過ぎたら
        public string[] args_;

        public Vector scrWindow_;
        public Comic comic_;
        public Publisher publisher_;

        public FanLetterEvent()
        {
            scrWindow_ = new Vector();
        }

        public void Init(int fanLetterId, int wait, Comic comic, Publisher publisher)
        {
            this.fanLetterId_ = fanLetterId;
            this.wait_ = wait;
            //
            this.args_ = new string[20];
            for (int i = 0; i < this.args_.Length; i++) {
                this.args_[i] = "";
            }
            //
            AppData ap = AppData.GetInstance();
            Player player = (Player)ap.player;
            this.args_[0] = player.GetFullName();
            this.args_[1] = player.GetFamilyName(true);
            // Slots 2, 3 and 7 to 10 are filled only when createType_ is 2 or 3; in every other
            // case they stay empty.
            if( player.createType_ == 2 || player.createType_ == 3) {
                Comic comic2 = ap.GetComic(player.serialIndex_);
                Publisher publisher2 = ap.publishData_[player.myRoad_][player.requestIndex_];

                this.args_[2] = comic2.name_;
                this.args_[3] = publisher2.name; 

                this.args_[7] = ap.comTheme_[comic2.setting_[1]].name;
                this.args_[8] = ap.comStage_[comic2.setting_[2]].name;
                this.args_[9] = ap.comSetting_[comic2.setting_[0]].name;

                this.args_[10] = publisher2.magazineName; 
            }
            this.args_[4] = player.firstComicName_;
            if (ap.comicList_.Size() > 0) {
                // Slot 5 names a randomly chosen comic, and only when the comic list is not empty.
                int index = CanvasEx.GetRandInt(Canvas.GetInstance(), ap.comicList_.Size());
                Comic comic2 = (Comic)ap.comicList_.ElementAt(index);
                this.args_[5] = comic2.name_;
            }
            // The list is scanned from the end, so slot 6 gets the last comic whose state is 20,
            // 10 or 17.
            for (int i = ap.comicList_.Size()-1; i >= 0; i--){
                Comic otherComic = (Comic)(ap.comicList_.ElementAt(i));
                if (otherComic.comicState_ == 20 ||
                   otherComic.comicState_ == 10 ||
                   otherComic.comicState_ == 17) {
                    this.args_[6] = otherComic.name_;
                    break;
                }
            }
            //
            try {
                byte[] data;
                // Both objects are saved into one buffer and loaded back in the same order, so
                // comic_ and publisher_ are new objects rather than the ones passed in. A null
                // argument is skipped on both sides, which keeps the two stream orders aligned.
                ByteArrayOutputStream outData = new ByteArrayOutputStream();
                DataOutputStream @out = new DataOutputStream(outData);
                if (comic != null) {
                    comic.Save(@out);
                }
                if (publisher != null) {
                    publisher.Save(@out);
                }
                //
                data = outData.ToByteArray();
                @out.Close();
                outData.Close();
                //
                ByteArrayInputStream inData = new ByteArrayInputStream(data);
                DataInputStream @in = new DataInputStream(inData);
                if (comic != null) {
                    this.comic_ = new Comic();
                    this.comic_.Load(@in);
                }
                if (publisher != null) {
                    this.publisher_ = new Publisher();
                    this.publisher_.Load(@in);
                }
                @in.Close();
                inData.Close();
            }
            catch (Exception e) {
                bririlin.unity.util.Log.Info(e);
            }
        }

        public void Execute() {		
            AppData ap = AppData.GetInstance();
            //

            string strList = "";
            // The fields are joined with tabs; 20 slots always give 19 tabs, even when some slots
            // are empty.
            for (int i = 0; i < this.args_.Length; i++) {
                if (i > 0) {
                    strList += "\t";
                }
                strList += this.args_[i];
            }		
            //
            FanLetter fanLetter = ap.fanLetter_[this.fanLetterId_];
            string letter = "";
            // Entries of -1 are skipped. The first entry is followed by a line break, and the last
            // is preceded by one. For example {5, -1, 8} gives text 5, a break, another break,
            // then text 8; in English an extra break follows each entry.
            for (int i = 0; i < fanLetter.letter_.Length; i++) {
                if (fanLetter.letter_[i] == -1) {
                    continue;
                }
                if (i == fanLetter.letter_.Length-1) {
                    letter += "\n";
                }
                letter += ap.fanLetterTable_[fanLetter.letter_[i]].text_;
                if (Language.English()) {
                    letter += "\n";
                }
                if (i == 0) {
                    letter += "\n";
                }
            }
            // Three windows are queued in order: the notice, the news window with the letter and
            // the joined fields, and the fan letter window that holds this event.
            ap.subEvent.AddElement(EventWindow.CreateDialogWindow(-1, BririlinText.LT("読者からﾌｧﾝﾚﾀｰが\n届きました"), 0));

            EventWindow news = EventWindow.CreateNewsWindow(-1, 1, fanLetter.name_, letter, strList);
            ap.subEvent.AddElement(news);

            ap.subEvent.AddElement(EventWindow.CreateFanLetterEvent(-1, this, this.comic_, this.publisher_));
        }

        public void ExecuteBonus(){
            AppData ap = AppData.GetInstance();
            //
            FanLetter fanLetter = ap.fanLetter_[this.fanLetterId_];
            SerialEvent.MoveAnalysis(this.scrWindow_, fanLetter.bonusScr_, fanLetter.bonusRepParam_, this.comic_, this.publisher_, false);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save(DataOutputStream @out) {
            MyConnection.WriteInt(@out, this.fanLetterId_);
            MyConnection.WriteInt(@out, this.wait_);
            for (int i = 0; i < this.args_.Length; i++) {
                MyConnection.WriteString(@out, this.args_[i]);
            }
            // A 0 or 1 flag comes before each optional object, so Load can tell an absent comic or
            // publisher from a saved one.
            MyConnection.WriteInt(@out, this.comic_ == null ? 0 : 1);
            if (this.comic_ != null) {
                this.comic_.Save(@out);
            }
            MyConnection.WriteInt(@out, this.publisher_ == null ? 0 : 1);
            if (this.publisher_ != null) {
                this.publisher_.Save(@out);
            }
        }

        /// <summary>
        /// 読込
        /// </summary>
        public void Load(DataInputStream @in) {
            // Load expects exactly 20 strings, matching the slot count set in Init.
            this.args_ = new string[20];
            for (int i = 0; i < this.args_.Length; i++) {
                this.args_[i] = "";
            }
            //
            this.fanLetterId_ = MyConnection.ReadInt(@in);
            this.wait_ = MyConnection.ReadInt(@in);
            for (int i = 0; i < this.args_.Length; i++) {
                this.args_[i] = MyConnection.ReadString(@in);
            }
            int load = MyConnection.ReadInt(@in);
            if (load == 0) {
                this.comic_ = null;
            }
            else {
                this.comic_ = new Comic();
                this.comic_.Load(@in);		
            }
            load = MyConnection.ReadInt(@in);
            if (load == 0) {
                this.publisher_ = null;
            }
            else {
                this.publisher_ = new Publisher();
                this.publisher_.Load(@in);		
            }
        }
    }
}
