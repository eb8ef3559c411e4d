/*
 * A queue capped at the size given to its constructor; once it is full, each Enqueue drops the
 * oldest item first, so only the newest items stay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

    public class LimmitQueue<T> : Queue<T>
    {
        public LimmitQueue(int count):base(count)
        {
            Limmit = -1;
            this.Limmit = count;
        }

        protected int Limmit  
        {  
            get;  
            private set;  
        }  

        /// <summary>
        /// This hides Queue&lt;T&gt;.Enqueue rather than overriding it, so the cap holds only for
        /// calls made through a LimmitQueue reference.
        /// </summary>
        public new void Enqueue(T itme)
        {
            if (this.Count >= Limmit)
            {
                this.Dequeue();
                base.Enqueue(itme);
            }
            else
            {
                base.Enqueue(itme);
            }
        }
    }
