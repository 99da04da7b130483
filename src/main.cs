/*
 * Runs a dialog where the user picks a DAQNavi component, a device that supports it, a module
 * index, a property and one or two values, each in its own drop-down. The lists form a chain: each
 * SelectedIndexChanged handler clears and refills the next list, then selects the entry saved in
 * m_config if the config is valid and the entry exists, or else the first entry. That selection
 * fires the next handler, so one change ripples down to the value lists. OK_Click stores the
 * choices in m_config and builds the string that the caller reads through PropertyValue.
 */
using System;
using System.Windows.Forms;
using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
    public partial class main : Form
    {
        /// <summary>
        /// Holds the previous choices used to preselect every list; OK_Click overwrites them with
        /// the current selection.
        /// </summary>
        private Config        m_config = new Config();
        /// <summary>
        /// Set only by CommitSettings, so it stays null when the dialog is cancelled before OK was
        /// ever pressed.
        /// </summary>
        private string        m_propertyValue;

        public main()
        {
            InitializeComponent();
        }

        public String PropertyValue
        {
            get
            {
                return m_propertyValue;
            }
        }

        public Config    Config
        {
            get
            {
                return m_config;
            }
        }

        /// <summary>
        /// Matches by ToString text, so stored strings can select typed items such as Function
        /// objects or boxed ints. The first match wins, and null means no item has that text.
        /// </summary>
        private static Object FindItem(ComboBox.ObjectCollection coll, string str)
        {
            for (int i = 0; i < coll.Count; ++i)
            {
                if (coll[i].ToString() == str)
                {
                    return coll[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Selecting an item at the end of this method starts the whole chain of handlers below.
        /// </summary>
        private void main_Load(object sender, EventArgs e)
        {
            // Each component name becomes a Function object, so later handlers can cast
            // SelectedItem back to Function.
            function_name.Items.Clear();
            foreach (String name in Function.All_Function_Names)
            {
                Function function = FunctionFactory.CreateFunction(Function.ConvertToFunctionName(name));
                function_name.Items.Add(function);
            }

            // Upgrade to the name 'Waveform AI' from 'Buffered AI'
            if (m_config.FunctionName == "Buffered AI")
            {
                m_config.FunctionName = "Waveform AI";
            }
            Object o = FindItem(function_name.Items, m_config.FunctionName);
            if (m_config.IsValid && o != null)
            {
                function_name.SelectedItem = o;
            }
            else
            {
                function_name.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Refills the device list with the devices that support the chosen component.
        /// </summary>
        private void function_name_SelectedIndexChanged(object sender, EventArgs e)
        {
            device_desc.Items.Clear();
            Function function = (Function)function_name.SelectedItem;
            foreach (DeviceTreeNode node in function.SupportedDevices)
            {
                device_desc.Items.Add(node);
            }
            // With no devices no handler further down will run, so the lower lists are cleared
            // here and OK is disabled.
            if (device_desc.Items.Count == 0)
            {
                module_index.Items.Clear();
                property_name.Items.Clear();
                property_value1.Items.Clear();
                property_value2.Items.Clear();
                OK.Enabled = false;
            }
            else
            {
                OK.Enabled = true;
                Object o = FindItem(device_desc.Items, m_config.DeviceDescription);
                if (m_config.IsValid && o != null)
                {
                    device_desc.SelectedItem = o;
                }
                else
                {
                    device_desc.SelectedIndex = 0;
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the module list for the chosen device.
        /// </summary>
        private void device_desc_SelectedIndexChanged(object sender, EventArgs e)
        {
            module_index.Items.Clear();
            DeviceTreeNode node = (DeviceTreeNode)device_desc.SelectedItem;
            foreach (int modulesIndex in node.ModulesIndex)
            {
                // A -1 entry ends the list, and anything after it is ignored. For example, {0, 1,
                // -1, 3} yields modules 0 and 1.
                if (modulesIndex == -1)
                {
                    break;
                }
                else
                {
                    module_index.Items.Add(modulesIndex);
                }
            }
            if (module_index.Items.Count == 0)
            {
                property_name.Items.Clear();
                property_value1.Items.Clear();
                property_value2.Items.Clear();
                OK.Enabled = false;
            }
            else
            {
                OK.Enabled = true;
                // Items are boxed ints, and FindItem compares their text, so item 1 matches a
                // stored "1".
                Object o = FindItem(module_index.Items, m_config.ModuleIndex);
                if (m_config.IsValid && o != null)
                {
                    module_index.SelectedItem = o;
                }
                else
                {
                    module_index.SelectedIndex = 0;
                }
            }
        }

        private void module_index_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                property_name.Items.Clear();
                Function function = (Function)function_name.SelectedItem;
                // The device handed to the component is rebuilt from the shown description and
                // module index. A failure here is reported, the lists below stay empty and OK is
                // disabled.
                function.SelectedDevice = new DeviceInformation(-1, device_desc.SelectedItem.ToString(), AccessMode.ModeRead, Convert.ToInt32(module_index.SelectedItem.ToString()));
                // The property list comes from the component after SelectedDevice is set, so the
                // assignment above must run first.
                property_name.Items.AddRange(function.Properties);
                if (property_name.Items.Count == 0)
                {
                    OK.Enabled = false;
                }
                else
                {
                    OK.Enabled = true;
                    Object o = FindItem(property_name.Items, m_config.PropertyName);
                    if (m_config.IsValid && o != null)
                    {
                        property_name.SelectedItem = o;
                    }
                    else
                    {
                        property_name.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                property_value1.Items.Clear();
                property_value2.Items.Clear();
                OK.Enabled = false;
                MessageBox.Show("Error Message: " + ex.ToString(), "Notice");
            }
        }

        /// <summary>
        /// A failure in ShowPage is only reported, so the value lists may stay as they were when it
        /// stopped.
        /// </summary>
        private void property_name_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ShowPage();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error Message: " + ex.ToString(), "Notice");
            }
        }

        /// <summary>
        /// Chooses the value labels and whether the second value list is shown, then fills the
        /// first value list.
        /// </summary>
        private void ShowPage()
        {
            Function function = (Function)function_name.SelectedItem;
            Property prop = (Property)property_name.SelectedItem;

            property_value_label1.Visible = true;
            property_value1.Visible = true;
            property_value_label2.Visible = true;
            property_value2.Visible = true;
            property_value1.Items.Clear();

            // Only Scanning Channel on a component before EventCounter or from BufferedEventCounter
            // on gets a start/stop pair. CommitSettings repeats this test, so the two must stay in
            // step.
            if (prop.ToString() == "Scanning Channel" && (function.Name < FunctionName.EventCounter || function.Name >= FunctionName.BufferedEventCounter))
            {
                property_value_label2.Visible = true;
                property_value2.Visible = true;
                property_value_label1.Text = "Channel Start:";
                property_value_label2.Text = "Channel Stop:";
            }
            else
            {
                if (prop.ToString() == "Scanning Channel")
                {
                    property_value_label2.Visible = false;
                    property_value2.Visible = false;
                    property_value_label1.Text = "Channel:";
                }
                else
                {
                    property_value_label2.Visible = false;
                    property_value2.Visible = false;
                    property_value_label1.Text = prop.ToString() + ":";
                }
            }

            // Items are added only after property_value2's visibility is set, because the
            // selection below fires property_value1_SelectedIndexChanged, which does nothing when
            // property_value2 is hidden.
            property_value1.Items.AddRange(prop.Values.ToArray());
            if (property_value1.Items.Count == 0)
            {
                OK.Enabled = false;
            }
            else
            {
                OK.Enabled = true;
                Object o = FindItem(property_value1.Items, m_config.PropertyValue1);
                if (m_config.IsValid && o != null)
                {
                    property_value1.SelectedItem = o;
                }
                else
                {
                    property_value1.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Fills the stop-channel list, which is used only when the start/stop pair is shown.
        /// </summary>
        private void property_value1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == this.property_value2.Visible)
            {
                return;
            }
            property_value2.Items.Clear();
            // The start value is read as an integer, and the count of start items is the upper
            // bound. With 8 start items and start 3, the stop list is 3, 4, 5, 6, 7, so stop is
            // never below start.
            int startindex = Convert.ToInt32(property_value1.SelectedItem.ToString());
            for (int i = startindex; i < property_value1.Items.Count; i++)
            {
                property_value2.Items.Add(i);
            }
            if (property_value2.Items.Count == 0)
            {
                OK.Enabled = false;
            }
            else
            {
                OK.Enabled = true;
                Object o = FindItem(property_value2.Items, m_config.PropertyValue2);
                if (m_config.IsValid && o != null)
                {
                    property_value2.SelectedItem = o;
                }
                else
                {
                    property_value2.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The OK button's DialogResult is OK, so closing here returns OK to the caller. The four
        /// list selections are saved before CommitSettings adds the value fields.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            m_config.FunctionName = function_name.SelectedItem.ToString();
            m_config.DeviceDescription = device_desc.SelectedItem.ToString();
            m_config.ModuleIndex = module_index.SelectedItem.ToString();
            m_config.PropertyName = property_name.SelectedItem.ToString();

            CommitSettings();
            Close();
        }

        /// <summary>
        /// Builds PropertyValue from the current selection. For a start/stop property with device
        /// description D, module 2, start 0 and stop 3, the result is "D/module2/" followed by Mask
        /// and "0:3". Module 0 adds no module segment. For any other property the whole string is
        /// replaced by the first value's text.
        /// </summary>
        private void CommitSettings()
        {
            Function function = (Function)function_name.SelectedItem;
            Property prop = (Property)property_name.SelectedItem;
            m_propertyValue = function.SelectedDevice.Description;
            // The item is a boxed int, so module 0 leaves the description without a "/module"
            // part.
            if (Convert.ToInt32(module_index.SelectedItem) > 0)
            {
                m_propertyValue += "/module" + module_index.SelectedItem;
            }
            // This must match the test in ShowPage, which decides whether property_value2 is
            // visible and filled.
            if (prop.ToString() == "Scanning Channel" && (function.Name < FunctionName.EventCounter || function.Name >= FunctionName.BufferedEventCounter))
            {
                m_propertyValue += "/" + function.Mask
                    + property_value1.SelectedItem + ":" + property_value2.SelectedItem;
                // PropertyValue2 is saved only in this branch, so in the other cases it keeps its
                // earlier value.
                m_config.PropertyValue2 = property_value2.SelectedItem.ToString();
            }
            else
            {
                if (prop.ToString() == "Scanning Channel")
                {
                    // A single channel has no ":stop" part, only the mask and the channel number.
                    m_propertyValue += "/" + function.Mask + property_value1.SelectedItem;
                }
                else
                {
                    // For a plain property this assignment discards the device and module path
                    // built above.
                    m_propertyValue = property_value1.SelectedItem.ToString();
                }
            }
            m_config.PropertyValue1 = property_value1.SelectedItem.ToString();
        }

        /// <summary>
        /// Closes with the Cancel result set on the button and leaves m_config and m_propertyValue
        /// unchanged.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
    
}
