/*
 * Keeps a browser-style history of looked-up sentences, with an index into the list that moves
 * back and forward. Recording a new sentence drops every entry after the current one before
 * appending. An index of -1 means the history is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valdavia.VstoAddin.Vsto
{
    public class HistroyManager
    {
        /// <summary>
        /// Starts at -1, which means there is no current entry. GoBack and GoForward change it
        /// without clamping, and the CurrentSentence getter repairs it.
        /// </summary>
        int CurrentIndex = -1;

        public List<string> SentenceList { get; private set; } = new List<string>();

        public string CurrentSentence
        {
            get
            {
                // An index out of range snaps to the last entry. This includes -1 after stepping
                // back from entry 0. With an empty list the index becomes -1 again.
                if (CurrentIndex < 0 || CurrentIndex >= SentenceList.Count)
                {
                    CurrentIndex = SentenceList.Count - 1;
                }
                if (CurrentIndex == -1)
                {
                    return string.Empty;
                }
                else
                {
                    return this.SentenceList[CurrentIndex];
                }
            }
        }

        public void RecordSentence(string sentence)
        {
            // Null or empty input is ignored, and so is text that matches the current entry once
            // both are trimmed. Reading CurrentSentence here also puts the index back in range.
            if (!string.IsNullOrEmpty(sentence) && this.CurrentSentence.Trim() != sentence.Trim())
            {
                if (CurrentIndex != -1 && CurrentIndex < SentenceList.Count)
                {
                    // This truncates forward history. For example, with [a,b,c] at index 0,
                    // recording d removes 2 entries, giving [a,d] at index 1.
                    this.SentenceList.RemoveRange(CurrentIndex + 1, this.SentenceList.Count - 1 - CurrentIndex);
                }
                this.SentenceList.Add(sentence);
                this.CurrentIndex = this.SentenceList.Count - 1;
            }
        }

        public void GoBack()
        {
            this.CurrentIndex--;
        }

        public void GoForward()
        {
            this.CurrentIndex++;
        }

        public bool CanGoBack()
        {
            return CurrentIndex != -1 && CurrentIndex != 0;
        }

        public bool CanGoForward()
        {
            return CurrentIndex != -1 && CurrentIndex != (this.SentenceList.Count - 1);
        }
    }
}
