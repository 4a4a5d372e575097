/*
 * Keeps the drawing's objects newest first and draws them oldest first, so newer ones sit on top.
 * Undo, Redo and DeleteSelection move objects between the front of the list and one redo stack,
 * and Add empties that stack. Selection lives on each DrawObject's Selected flag, which the query
 * members scan.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Linq;

namespace ZallaTra
{
    public class GraphicsList
    {
        const string entryCount = "Count";
        const string entryType = "Type";

        private ArrayList graphicsList = new ArrayList();
        private Stack<DrawObject> redo = new Stack<DrawObject>();

        public void Add(DrawObject obj)
        {
            // Index 0 is the newest object. For example, Add A then Add B gives [B, A]; Undo moves
            // B to the stack and Redo puts it back at 0. A new Add ends any redo chain.
            graphicsList.Insert(0, obj);
            redo.Clear();
        }

        /// <summary>
        /// Returns true only if something was removed; the redo stack is left as it was.
        /// </summary>
        public bool Clear()
        {
            bool retVal = graphicsList.Count > 0;
            graphicsList.Clear();
            return retVal;
        }

        public void DeleteAtIndex(int i)
        {
            graphicsList.RemoveAt(i);
        }

        /// <summary>
        /// Deleted objects go on the redo stack, so Redo restores them one at a time, newest first.
        /// Only objects of exactly type DrawText have their Parent hidden.
        /// </summary>
        public bool DeleteSelection()
        {
            bool delete = false;

            for (int i = graphicsList.Count - 1; i >= 0; i--)
            {
                if (((DrawObject)graphicsList[i]).Selected)
                {
                    if (graphicsList[i].GetType() == typeof(DrawText))
                    {
                        (graphicsList[i] as DrawText).Parent.Visible = false;
                    }
                    redo.Push((DrawObject)graphicsList[i]);
                    graphicsList.RemoveAt(i);
                    delete = true;
                }
            }

            return delete;
        }

        public void Draw(Graphics g)
        {
            // Walking from the end draws the oldest object first, so newer objects and their
            // handles paint over older ones.
            for (int i = graphicsList.Count - 1; i >= 0; i--)
            {
                DrawObject obj = (DrawObject)graphicsList[i];

                obj.Draw(g);
                if (obj.Selected)
                    obj.DrawHandles(g);
            }
        }

        /// <summary>
        /// The result is ordered oldest first, the reverse of the order GetSelectedObject counts
        /// in.
        /// </summary>
        public List<DrawObject> GetSelected()
        {
            List<DrawObject> selected = new List<DrawObject>();

            for (int i = graphicsList.Count - 1; i >= 0; i--)
            {
                if (((DrawObject)graphicsList[i]).Selected)
                {
                    selected.Add((DrawObject)graphicsList[i]);
                }
            }

            return selected;
        }

        /// <summary>
        /// index is zero-based among the selected objects, counted newest first; returns null if
        /// fewer are selected.
        /// </summary>
        public DrawObject GetSelectedObject(int index)
        {
            int count = -1;
            foreach (DrawObject obj in graphicsList)
            {
                if (obj.Selected)
                {
                    count++;
                    if (count == index)
                    {
                        return obj;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Clears every selection first but does not select the hits; they are returned newest
        /// first.
        /// </summary>
        public List<DrawObject> GetShapesInRect(Rectangle rectangle)
        {
            List<DrawObject> shapes = new List<DrawObject>();
            UnselectAll();

            foreach (DrawObject obj in graphicsList)
            {
                if (obj.IntersectsWith(rectangle))
                {
                    shapes.Add(obj);
                }
            }

            return shapes;
        }

        public void Redo()
        {
            if (redo.Count != 0)
            {
                graphicsList.Insert(0, redo.Pop());
            }
        }

        public void Undo()
        {
            if (graphicsList.Count != 0)
            {
                redo.Push(this[0]);
                DeleteAtIndex(0);
            }
        }

        public void UnselectAll()
        {
            foreach (DrawObject obj in graphicsList)
            {
                obj.Selected = false;
            }
        }

        public int Count
        {
            get
            {
                return graphicsList.Count;
            }
        }

        /// <summary>
        /// Out-of-range indexes give null instead of throwing, unlike DeleteAtIndex.
        /// </summary>
        public DrawObject this[int index]
        {
            get
            {
                if (index >= 0 && index < graphicsList.Count)
                {
                    return (DrawObject)graphicsList[index];
                }

                return null;
            }
        }

        public int SelectionCount
        {
            get
            {
                int count = 0;
                foreach (DrawObject obj in graphicsList)
                {
                    if (obj.Selected)
                    {
                        count++;
                    }
                }
                return count;
            }
        }
    }
}
