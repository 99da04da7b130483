/*
 * Describes the buffered event counting function of a counter device for the property assistant.
 * It wraps a BufferedEventCounterCtrl, registers it as the inherited m_ctrl and fills the
 * inherited m_features list from CounterFeaturesBuilder when the object is built. The Properties
 * getter reads the control's Features and lists, as text, the channels that can do buffered event
 * counting, the sample clock sources and, if the device reports triggers, the trigger settings.
 * GetFeatureValue_Int32Array answers "Capabilities" with the same channel test and hands every
 * other feature name to the base class.
 */
using System;
using System.Collections.Generic;
using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
    public class BfdEventCounterFunction : Function
    {
        /// <summary>
        /// Created with the object, so the constructor can hand it to the base class and read its
        /// Features before any other member runs.
        /// </summary>
        private BufferedEventCounterCtrl m_bfdEventCounterCtrl = new BufferedEventCounterCtrl();

        public BfdEventCounterFunction()
        {
            m_ctrl = m_bfdEventCounterCtrl;
            // Name is overridden to return a constant, so calling it here does not depend on any
            // field being set yet.
            m_features.AddRange(CounterFeaturesBuilder.Build(m_bfdEventCounterCtrl.Features, this.Name));
        }

        /// <summary>
        /// Rebuilds the shared m_properties list on every read and returns it as a new array. The
        /// order is Scanning Channel, then Sample Clock Source, then the three trigger entries only
        /// when they apply.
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
                    // A channel index i is kept only if its capability array contains
                    // BufferedEventCount. With ChannelCountMax 4 and the capability on channels 0
                    // and 2, the values are "0" and "2"; with no match the property is still
                    // added, empty.
                    for (int i = 0; i < m_bfdEventCounterCtrl.Features.ChannelCountMax; i++)
                    {
                        if (Array.IndexOf<CounterCapability>(m_bfdEventCounterCtrl.Features.Capabilities[i],
                            CounterCapability.BufferedEventCount) >= 0)
                        {
                            property.Values.Add(i.ToString());
                        }
                    }
                    m_properties.Add(property);

                    //Signal source of the Sample Clock
                    property = new Property("Sample Clock Source");
                    CounterClockSourceIndexer cscSource = m_bfdEventCounterCtrl.Features.EcSampleClockSources;
                    // Only the source list at index 0 of the indexer is listed, whichever channel
                    // is chosen later.
                    foreach (SignalDrop signal in cscSource[0])
                    {
                        property.Values.Add(BDaqApi.AdxEnumToString(signal));
                    }
                    m_properties.Add(property);

                    //Signal source of Hardware triggering
                    if (m_bfdEventCounterCtrl.Features.TriggerCount > 0)
                    {
                        // TriggerCount above zero is the only gate for all three trigger entries;
                        // a device reporting zero gets none of them.
                        property = new Property("Trigger Source");
                        foreach (SignalDrop src in m_bfdEventCounterCtrl.Features.TriggerSources)
                        {
                            property.Values.Add(BDaqApi.AdxEnumToString(src));
                        }
                        m_properties.Add(property);

                        //Trigger action.
                        property = new Property("Trigger Action");
                        foreach (TriggerAction action in m_bfdEventCounterCtrl.Features.TriggerActions)
                        {
                            property.Values.Add(BDaqApi.AdxEnumToString(action));
                        }
                        m_properties.Add(property);

                        //Trigger edge
                        property = new Property("Trigger Edge");
                        // The edge choices are fixed to rising and falling and are not read from
                        // the device features.
                        property.Values.Add(BDaqApi.AdxEnumToString(ActiveSignal.RisingEdge));
                        property.Values.Add(BDaqApi.AdxEnumToString(ActiveSignal.FallingEdge));
                        m_properties.Add(property);
                    }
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
            get { return FunctionName.BufferedEventCounter; }
        }

        public override string ToString()
        {
            return function_names[Convert.ToInt32(FunctionName.BufferedEventCounter)];
        }

        public override string Mask
        {
            get { return FunctionMask.cntr.ToString(); }
        }

        /// <summary>
        /// String == is an exact, case-sensitive match, so only "Capabilities" takes this branch
        /// and yields channel indices rather than capability values.
        /// </summary>
        public override int[] GetFeatureValue_Int32Array(string featureName)
        {
            if (featureName == "Capabilities")
            {
                List<int> cntrList = new List<int>();
                for (int i = 0; i < m_bfdEventCounterCtrl.Features.ChannelCountMax; i++)
                {
                    if (Array.IndexOf<CounterCapability>(m_bfdEventCounterCtrl.Features.Capabilities[i],
                        CounterCapability.BufferedEventCount) >= 0)
                    {
                        cntrList.Add(i);
                    }
                }
                return cntrList.ToArray();
            }
            else
                return base.GetFeatureValue_Int32Array(featureName);
        }
    }
}
