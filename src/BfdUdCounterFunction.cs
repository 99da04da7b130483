/*
 * Describes the buffered up/down counter function of a counter device. Construction stores a
 * BufferedUdCounterCtrl as the inherited m_ctrl and adds the counter features
 * CounterFeaturesBuilder builds for BufferedUpDownCounter. Each read of Properties turns the
 * control's Features into text choices: the channels with BufferedUpDownCount, the supported
 * counting types, the sample clock sources and, if the device has triggers, the trigger source,
 * action and edge. GetFeatureValue_Int32Array handles two names itself, "Capabilities" for channel
 * numbers and "UdSnapEventSources" for snap event ids as integers, and passes the rest to the base
 * class.
 */
using System;
using System.Collections.Generic;
using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
    public class BfdUdCounterFunction : Function
    {
        /// <summary>
        /// Source of every feature this class reads; it is also handed to the base class through
        /// m_ctrl.
        /// </summary>
        private BufferedUdCounterCtrl m_bfdUdCounterCtrl = new BufferedUdCounterCtrl();

        public BfdUdCounterFunction()
        {
            m_ctrl = m_bfdUdCounterCtrl;
            // this.Name is a constant override, so the builder receives BufferedUpDownCounter even
            // though the constructor has not finished.
            m_features.AddRange(CounterFeaturesBuilder.Build(m_bfdUdCounterCtrl.Features, this.Name));
        }

        /// <summary>
        /// Up to six entries in a fixed order: Scanning Channel, Signal Counting Type, Sample Clock
        /// Source, then Trigger Source, Trigger Action and Trigger Edge when triggers exist. The
        /// list is cleared first, so repeated reads do not add duplicates.
        /// </summary>
        public override Property[] Properties
        {
            get
            {
                try
                {
                    m_properties.Clear();
                    //Scanning channel
                    Property property = new Property("Scanning Channel");
                    // Index i is offered only when Capabilities[i] contains BufferedUpDownCount.
                    // With four channels where only channel 0 qualifies, the single value is "0".
                    for (int i = 0; i < m_bfdUdCounterCtrl.Features.ChannelCountMax; i++)
                    {
                        if (Array.IndexOf<CounterCapability>(m_bfdUdCounterCtrl.Features.Capabilities[i],
                            CounterCapability.BufferedUpDownCount) >= 0)
                        {
                            property.Values.Add(i.ToString());
                        }
                    }
                    m_properties.Add(property);

                    //Counting signal type
                    property = new Property("Signal Counting Type");
                    // Each counting type the device lists is shown through its text form from
                    // AdxEnumToString, in the order the device reports them.
                    foreach (CountingType cType in m_bfdUdCounterCtrl.Features.UdCountingTypes)
                    {
                        property.Values.Add(BDaqApi.AdxEnumToString(cType));
                    }
                    m_properties.Add(property);

                    //Signal source of the Sample Clock
                    property = new Property("Sample Clock Source");
                    // Sample clock sources come from UdSampleClockSources, and only the entry at
                    // index 0.
                    CounterClockSourceIndexer cscSource = m_bfdUdCounterCtrl.Features.UdSampleClockSources;
                    foreach (SignalDrop signal in cscSource[0])
                    {
                        property.Values.Add(BDaqApi.AdxEnumToString(signal));
                    }
                    m_properties.Add(property);

                    //Signal source of Hardware triggering
                    if (m_bfdUdCounterCtrl.Features.TriggerCount > 0)
                    {
                        // This group is skipped when TriggerCount is zero, leaving three entries
                        // in the result.
                        property = new Property("Trigger Source");
                        foreach (SignalDrop src in m_bfdUdCounterCtrl.Features.TriggerSources)
                        {
                            property.Values.Add(BDaqApi.AdxEnumToString(src));
                        }
                        m_properties.Add(property);

                        //Trigger action.
                        property = new Property("Trigger Action");
                        foreach (TriggerAction action in m_bfdUdCounterCtrl.Features.TriggerActions)
                        {
                            property.Values.Add(BDaqApi.AdxEnumToString(action));
                        }
                        m_properties.Add(property);

                        //Trigger edge
                        property = new Property("Trigger Edge");
                        // The edge choices are fixed, not read from the trigger features.
                        property.Values.Add(BDaqApi.AdxEnumToString(ActiveSignal.RisingEdge));
                        property.Values.Add(BDaqApi.AdxEnumToString(ActiveSignal.FallingEdge));
                        m_properties.Add(property);
                    }
                    // The caller receives an array copy, so a later read that clears m_properties
                    // does not change it.
                    return m_properties.ToArray();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                
            }
        }

        public override FunctionName Name
        {
            get { return FunctionName.BufferedUpDownCounter; }
        }

        public override string ToString()
        {
            return function_names[Convert.ToInt32(FunctionName.BufferedUpDownCounter)];
        }

        public override string Mask
        {
            get { return FunctionMask.cntr.ToString(); }
        }

        /// <summary>
        /// Name matching is exact and case-sensitive; any text other than the two handled names
        /// goes to the base class.
        /// </summary>
        public override int[] GetFeatureValue_Int32Array(string featureName)
        {
            if (featureName == "Capabilities")
            {
                List<int> cntrList = new List<int>();
                for (int i = 0; i < m_bfdUdCounterCtrl.Features.ChannelCountMax; i++)
                {
                    if (Array.IndexOf<CounterCapability>(m_bfdUdCounterCtrl.Features.Capabilities[i],
                        CounterCapability.BufferedUpDownCount) >= 0)
                    {
                        cntrList.Add(i);
                    }
                }
                return cntrList.ToArray();
            }
            else if (featureName == "UdSnapEventSources")
            {
                // Event ids are read as their enum numbers, as the UpDown Counter reads them; null
                // where the device has none.
                EventId[] id = m_bfdUdCounterCtrl.Features.UdSnapEventSources;
                // ConvertAll keeps the length and order of the source array, so position k of the
                // result holds the number of the k-th snap event source.
                return id == null ? null : Array.ConvertAll(id, src => Convert.ToInt32(src));
            }
            else
                return base.GetFeatureValue_Int32Array(featureName);
        }
    }
}
