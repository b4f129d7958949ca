/*
 * Builds the member tree of a Zusammenstellung header for invoice reports. InitCommonData picks
 * the parent position and the starting level, and the constructor adds that parent as the first
 * member. AddSubLevel then walks down the structure recursively, depth-first, so each member is
 * followed by its descendants. InitTitle runs only after all members have been added.
 */
using System;
using System.Collections.Generic;

using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;
using AVAAbrechnung.Reporting.ReportData;

namespace AVAAbrechnung.Reporting.DataTypes
  {
    public class ZusammenstellungHeaderDataRechnung : ZusammenstellungHeaderData
      {
        /// <summary>
        /// Kept so that AddSubLevel, which takes no print parameters, can pass them to every member
        /// it creates; it is assigned before the recursion starts.
        /// </summary>
        private DruckParamsPositionAbrechnung _dp;

        public ZusammenstellungHeaderDataRechnung(int listId, PositionDataCollection positionsZusammenstellung, int levels, PositionReportDataRechnung data, DruckParamsPositionAbrechnung dp)
          {
            _dp = dp;
            
            int currentLevel;
            PositionData parentPos = InitCommonData(listId, positionsZusammenstellung, data, levels, out currentLevel, dp);
            // Without a parent position, the header stays without members and InitTitle is not
            // called.
            if (parentPos == null)
              {
                return;
              }

            ZusammenstellungMemberDataRechnung parentMd = new ZusammenstellungMemberDataRechnung(listId, parentPos, data, dp);
            parentMd.ParentPosId = ListId;
            MemberData.Add(parentMd);

            AddSubLevel(listId, parentPos.Id, currentLevel, currentLevel, data);
            InitTitle(levels);
          }

        private void AddSubLevel(int listId, int parentId, int currentLevel, int realCurrentLevel, PositionReportDataRechnung data)
          {
            // Two counters move together here. currentLevel is the level written to members and
            // checked against Levels, while realCurrentLevel is the structure level checked
            // against MaxLevel.
            realCurrentLevel = IncrementCurrentLevel(realCurrentLevel, data.Structure.MaxLevel);
            currentLevel++;

            if (currentLevel >= Levels || realCurrentLevel >= data.Structure.MaxLevel)
              {
                return;
              }

            List<PositionData> pdl = FindNextSuitableGroup(listId, parentId, ref realCurrentLevel, data.Structure.MaxLevel);
            // For a concrete list (listId other than -1), a group with at most one entry is
            // skipped. currentLevel is undone, so the next call reuses the same display level and
            // parent while realCurrentLevel has moved deeper. Example: at display level 2 with a
            // single match, the recursive call raises currentLevel back to 2.
            if (listId != -1 && pdl.Count <= 1 && currentLevel < Levels)
              {
                currentLevel--;
                AddSubLevel(listId, parentId, currentLevel, realCurrentLevel, data);
                return;
              }
            
            foreach (PositionData pd in pdl)
              {
                ZusammenstellungMemberDataRechnung memberData = new ZusammenstellungMemberDataRechnung(listId, pd, data, _dp);
                memberData.Level = currentLevel;
                memberData.ParentPosId = parentId;
                MemberData.Add(memberData);
                AddSubLevel(listId, pd.Id, currentLevel, realCurrentLevel, data);
              }
          }
      }
  }
