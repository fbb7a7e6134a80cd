/*
 * Copies a list of ViewClick records into ViewItem_Engine items, one per record and in the same
 * order, carrying the engine id, engine keyword, View_Alone, IP and MAC across and converting id
 * to int; a null list yields an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using Stat.Model;

namespace Stat.SQLServerDAL.ViewItems
{
    public class Engine
    {
        public static List<ViewItem_Engine> GetList(List<Model.ViewClick> table)
        {
            List<ViewItem_Engine> strings = new List<ViewItem_Engine>();
            if (table != null)
            {
                for (int i = 0; i < table.Count; i++)
                {
                    strings.Add(GetModel(table[i]));
                }
            }
            return strings;
        }

        private static ViewItem_Engine GetModel(Model.ViewClick item)
        {
            ViewItem_Engine m = new ViewItem_Engine();
            m.id = Convert.ToInt32(item.id);
            m.SoID = item.EngineId;
            m.View_Alone = item.View_Alone;
            m.soKeyWord = item.EngineKeyWord;
            m.ip = item.IP;
            m.mac = item.Mac;
            return m;
        }
    }
}
