/*
 * Runs a polling loop that periodically copies the current layer's counters from the parent's
 * m_Statistics into m_newStatistics and asks the parent to refresh its grid. Setting bStop ends
 * the loop, then m_bThreadFinished is set.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace velvaRix
{
    public class AddStatisticThread
    {
        public Statistic parent;
        public bool bStop = false;
        public bool bPause = false;

        public void ThreadProc()
        {
            Random random = new Random();

            while (!this.bStop)
            {
                // Simulation mode polls every 500 ms instead of every 1000 ms.
                if ((parent.m_mainDialog != null) && parent.m_mainDialog.m_bSimulationMode)
                    Thread.Sleep(500);
                else
                    Thread.Sleep(1000);

                // Pausing is ignored in simulation mode.
                if (!bPause || ((parent.m_mainDialog != null) && parent.m_mainDialog.m_bSimulationMode))
                {
                    if (parent.m_Statistics[parent.m_lLayer].Count > 0)
                    {
                        List<EventDefinitions.eParameter> Keys = new List<EventDefinitions.eParameter>();
                        foreach (KeyValuePair<EventDefinitions.eParameter, uint> item in parent.m_Statistics[parent.m_lLayer])
                        {
                            Keys.Add(item.Key);
                            parent.m_newStatistics[parent.m_lLayer][item.Key] = item.Value;
                        }

                        // A stop requested during the copy skips the grid refresh.
                        if (!this.bStop)
                        {
                            parent.RefreshGrid();
                        }
                    }
                }
            }
            
            // Set only after the loop exits, so no further copies or refreshes follow.
            this.parent.m_bThreadFinished = true;
        }
    }
}
