/*
 * Parses one dialogue entry from a "|"-separated string into a speaker name, three numeric IDs and
 * an array of text lines; Load fills the fields after construction, and ID is not set by it.
 */
using UnityEngine;
using System;

using java.lang;

using mySystem.ui;

namespace script
{
    public class TalkData{
        public int ID;
        
        public int assiID_;
    
        public int headID;
        public int bodyID;
        public string charName;
        //表示するテキスト
        public string[] talkList;
    
        public TalkData(){}
        public void Load(string txt){
            string[] strs = CanvasEx.Split(txt, "|");
            int c=0;
            charName = strs[c++];
            assiID_ = JInteger.ParseInt(strs[c++]);
            headID = JInteger.ParseInt(strs[c++]);
            bodyID = JInteger.ParseInt(strs[c++]);
            // The fifth field gives the line count, so "A|3|1|2|2|hi|bye" yields two lines, "hi"
            // and "bye".
            talkList = new string[JInteger.ParseInt(strs[c++])];
            for(int i=0;i<talkList.Length;i++){
                talkList[i] = strs[c++];
            }
            
        }
    }
}
