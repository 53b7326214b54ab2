/*
 * Holds one product type's camera, lighting, image-saving, report-path and AI settings as
 * properties that raise PropertyChanged, so a bound view refreshes whenever a value is assigned.
 * This includes the assignments XmlSerializer makes while it fills a new instance. Every setter
 * does the same two steps: it stores the value in its private backing field, then calls
 * NotifyPropertyChanged with the property's own name. The lighting settings repeat one layout five
 * times, with the suffixes 1 to 5 for the brightness, angle, autofocus, coarse-positioning and
 * fine-positioning modes: a mode enable flag, five per-source on/off flags for Bei, WaiBei, Dian,
 * Huan and UV, five channel values and five grade values. Only the channel setters filter their
 * input, keeping the old value when given zero or a negative number. No setter compares the new
 * value with the old one, so assigning an unchanged value still raises the event.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Brivono.Dalvarix.Model.Config
{
    /// <summary>
    /// Settings for one product type, read and written with XmlSerializer under the root element
    /// "DalvarixTypeConfigs". XmlSerializer needs a public parameterless constructor. The class has
    /// no constructor, so the implicit one serves; adding a constructor with parameters means also
    /// keeping a parameterless one, or loading fails. Every public read/write property is written
    /// as an element, and the ElementName strings are the keys in files already saved. Renaming a
    /// C# property is harmless, but changing an ElementName makes old files load that value as its
    /// default without any error. When a file lacks an element, the field keeps its initializer, so
    /// LightGrade reads as 100 and IsLightModeEnable1 as true, while every other number, flag, Guid
    /// and string stays at its type default.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "DalvarixTypeConfigs")]
    public class DalvarixTypeConfigs :INotifyPropertyChanged
    {
        /// <summary>
        /// Raised after each setter has stored its value. XmlSerializer writes only public fields
        /// and properties, so the subscriber list never reaches the file. An instance that was just
        /// deserialized has no subscribers, and handlers must be attached after loading to see
        /// later changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes this object as the sender and the given name in the event arguments. The name
        /// must match the public property name exactly, because binding listeners compare it with
        /// the property they watch. A misspelled name makes the view stop refreshing for that
        /// property without any error. When nothing is subscribed, the call returns without doing
        /// anything.
        /// </summary>
        private void NotifyPropertyChanged(string name)
        {
            // The null check skips raising when nothing has subscribed. That is the case while
            // XmlSerializer is filling a new instance, because the implicit constructor attaches
            // no handlers.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// 曝光时间
        /// </summary>
        private int _exposureTime;

        /// <summary>
        /// Written as a Guid in its standard hyphenated text form. If the element holds text that
        /// is not a valid Guid, the whole Deserialize call fails instead of falling back to
        /// Guid.Empty.
        /// </summary>
        [XmlElement(ElementName = "MatrialUID")]
        public Guid MatrialUID
        {
            get { return matrialUID; }
            set
            {
                matrialUID = value;
                NotifyPropertyChanged("MatrialUID");
            }
        }
        /// <summary>
        /// Stored as given with no range check, so zero or negative values pass through unchanged
        /// to any code that reads it.
        /// </summary>
        [XmlElement(ElementName = "ExposureTime")]
        /// <summary>
        /// 曝光时间
        /// </summary>
        public int ExposureTime
        {
            get { return _exposureTime; }
            set
            {
                _exposureTime = value;
                NotifyPropertyChanged("ExposureTime");
            }
        }
        /// <summary>
        /// Backing field for MatrialUID, declared below its property. Field order in C# does not
        /// affect reading or writing, because the serializer goes through the public property.
        /// </summary>
        private Guid matrialUID;

        /// <summary>
        /// 增益倍数
        /// </summary>
        private double _gain;
        /// <summary>
        /// XmlSerializer reads and writes this double in culture-invariant form, with a dot as the
        /// decimal separator. A value such as 1.5 saved on a machine set to a comma-decimal locale
        /// therefore loads back as 1.5 anywhere.
        /// </summary>
        [XmlElement(ElementName = "Gain")]
        public double Gain
        {
            get { return _gain; }
            set
            {
                _gain = value;
                NotifyPropertyChanged("Gain");
            }
        }

        private int _lightGrade = 100;
        /// <summary>
        /// Unlike the per-source grades in the mode regions, this grade has no guard at all.
        /// Assigning -5 or 1000 stores that number and raises the event.
        /// </summary>
        [XmlElement(ElementName = "LightGrade")]
        public int LightGrade
        {
            get { return _lightGrade; }
            set
            {
                _lightGrade = value;
                NotifyPropertyChanged("LightGrade");
            }
        }

        #region 1 亮度模式灯光设置
        /// <summary>
        /// 灯光模式是否开启
        /// </summary>
        private bool _isLightModeEnable1 = true;
        /// <summary>
        /// Only mode 1 has an initializer, so a new instance has exactly one of the five mode
        /// enable flags switched on. The setter does not touch the other modes' flags.
        /// </summary>
        [XmlElement(ElementName = "IsLightModeEnable1")]
        public bool IsLightModeEnable1
        {
            get { return _isLightModeEnable1; }
            set
            {
                _isLightModeEnable1 = value;
                NotifyPropertyChanged("IsLightModeEnable1");
            }
        }

        #region 1亮度是否开启
        /// <summary>
        /// The five IsOpen flags of a mode are separate from that mode's enable flag. Setting one
        /// changes neither the enable flag nor the other sources, so any combination can be stored,
        /// including all five sources off while the mode is enabled.
        /// </summary>
        private bool _isOpenBei1;
        /// <summary>
        /// The blank line after this attribute does not detach it. It still applies to IsOpenBei1,
        /// so the element keeps this name.
        /// </summary>
        [XmlElement(ElementName = "IsOpenBei1")]

        public bool IsOpenBei1
        {
            get { return _isOpenBei1; }
            set
            {
                _isOpenBei1 = value;
                NotifyPropertyChanged("IsOpenBei1");
            }
        }
        /// <summary>
        /// WaiBei is the second source of the mode and follows the same plain store-and-notify
        /// setter as the Bei flag above.
        /// </summary>
        private bool _isOpenWaiBei1;
        [XmlElement(ElementName = "IsOpenWaiBei1")]
        public bool IsOpenWaiBei1
        {
            get { return _isOpenWaiBei1; }
            set
            {
                _isOpenWaiBei1 = value;
                NotifyPropertyChanged("IsOpenWaiBei1");
            }
        }
        /// <summary>
        /// Dian source flag for mode 1, stored unchecked. It defaults to false when the element is
        /// absent, since only the mode enable flag has an initializer.
        /// </summary>
        private bool _isOpenDian1;
        [XmlElement(ElementName = "IsOpenDian1")]
        public bool IsOpenDian1
        {
            get { return _isOpenDian1; }
            set
            {
                _isOpenDian1 = value;
                NotifyPropertyChanged("IsOpenDian1");
            }
        }
        /// <summary>
        /// Huan source flag for mode 1, with the same store-and-notify pattern. No setter in this
        /// class reads it to decide anything.
        /// </summary>
        private bool _isOpenHuan1;
        [XmlElement(ElementName = "IsOpenHuan1")]
        public bool IsOpenHuan1
        {
            get { return _isOpenHuan1; }
            set
            {
                _isOpenHuan1 = value;
                NotifyPropertyChanged("IsOpenHuan1");
            }
        }
        /// <summary>
        /// UV is the fifth source in every mode. Its flag, channel and grade use the same names
        /// with the UV suffix and the mode number.
        /// </summary>
        private bool _isOpenUV1;
        [XmlElement(ElementName = "IsOpenUV1")]
        public bool IsOpenUV1
        {
            get { return _isOpenUV1; }
            set
            {
                _isOpenUV1 = value;
                NotifyPropertyChanged("IsOpenUV1");
            }
        }
        #endregion

        #region 亮度模式亮度通道频率
        /// <summary>
        /// 亮度模式Bei光源通道频率
        /// </summary>
        private int _lightChannelBei1;
        /// <summary>
        /// On load, a saved element of 0 or less goes through the same guard. The property then
        /// keeps its field value, which is 0 on a new instance.
        /// </summary>
        [XmlElement(ElementName = "LightChannelBei1")]
        public int LightChannelBei1
        {
            get { return _lightChannelBei1; }
            set
            {
                // Only positive numbers are stored, and 0 or a negative value leaves the previous
                // value in place. For example, with the field at 4, assigning 0 keeps 4. The field
                // starts at 0 and can never be set back to 0 afterwards, so 0 here only ever means
                // no positive value has been assigned.
                if (value > 0)
                {
                    _lightChannelBei1 = value;
                }
                // Raised even when the value was rejected. A bound editor where 0 was typed then
                // re-reads the property and shows the kept value again, which is 4 in the example
                // above.
                NotifyPropertyChanged("LightChannelBei1");
            }
        }

        /// <summary>
        /// 亮度模式WaiBei光源通道频率
        /// </summary>
        private int _lightChannelWaiBei1;
        /// <summary>
        /// Uses the same positive-only guard as LightChannelBei1. All five channel setters of every
        /// mode share this behaviour.
        /// </summary>
        [XmlElement(ElementName = "LightChannelWaiBei1")]
        public int LightChannelWaiBei1
        {
            get { return _lightChannelWaiBei1; }
            set
            {
                // A value of -1 is dropped here just like 0. There is no upper bound, so any
                // positive int, up to int.MaxValue, is accepted.
                if (value > 0)
                {
                    _lightChannelWaiBei1 = value;
                }
                NotifyPropertyChanged("LightChannelWaiBei1");
            }
        }

        /// <summary>
        /// 亮度模式Dian光源通道频率
        /// </summary>
        private int _lightChannelDian1;
        /// <summary>
        /// Dian channel for mode 1. Because of the guard, a channel cannot be cleared by assigning
        /// 0. Resetting it to 0 takes a new instance or the field default.
        /// </summary>
        [XmlElement(ElementName = "LightChannelDian1")]
        public int LightChannelDian1
        {
            get { return _lightChannelDian1; }
            set
            {
                if (value > 0)
                {
                    _lightChannelDian1 = value;
                }
                NotifyPropertyChanged("LightChannelDian1");
            }
        }

        /// <summary>
        /// 亮度模式Huan光源通道频率
        /// </summary>
        private int _lightChannelHuan1;
        /// <summary>
        /// Huan channel for mode 1. It uses the same filter and raises the event whether or not the
        /// value was kept.
        /// </summary>
        [XmlElement(ElementName = "LightChannelHuan1")]
        public int LightChannelHuan1
        {
            get { return _lightChannelHuan1; }
            set
            {
                if (value > 0)
                {
                    _lightChannelHuan1 = value;
                }
                NotifyPropertyChanged("LightChannelHuan1");
            }
        }
        /// <summary>
        /// 亮度模式UV光源通道频率
        /// </summary>
        private int _lightChannelUV1;
        /// <summary>
        /// UV channel for mode 1, the last channel of this mode, with the same positive-only rule.
        /// </summary>
        [XmlElement(ElementName = "LightChannelUV1")]
        public int LightChannelUV1
        {
            get { return _lightChannelUV1; }
            set
            {
                if (value > 0)
                {
                    _lightChannelUV1 = value;
                }
                NotifyPropertyChanged("LightChannelUV1");
            }
        }
        #endregion

        #region 亮度模式亮度大小
        /// <summary>
        /// 亮度模式 贝光源控制
        /// </summary>
        private int _lightGradeBei1;
        /// <summary>
        /// Grade values, unlike channel values, have no guard. Zero and negative numbers are
        /// stored, so a zero grade is a real setting and not a marker for unset.
        /// </summary>
        [XmlElement(ElementName = "LightGradeBei1")]
        public int LightGradeBei1
        {
            get { return _lightGradeBei1; }
            set
            {
                _lightGradeBei1 = value;
                NotifyPropertyChanged("LightGradeBei1");
            }
        }

        /// <summary>
        /// 亮度模式WaiBei光源控制
        /// </summary>
        private int _lightGradeWaiBei1;
        /// <summary>
        /// WaiBei grade for mode 1, stored as given with no clamping to any range.
        /// </summary>
        [XmlElement(ElementName = "LightGradeWaiBei1")]
        public int LightGradeWaiBei1
        {
            get { return _lightGradeWaiBei1; }
            set
            {
                _lightGradeWaiBei1 = value;
                NotifyPropertyChanged("LightGradeWaiBei1");
            }
        }

        /// <summary>
        /// 亮度模式Dian光源控制
        /// </summary>
        private int _lightGradeDian1;
        /// <summary>
        /// Dian grade for mode 1. It defaults to 0 when missing from the file, not to the 100 that
        /// the shared LightGrade starts with.
        /// </summary>
        [XmlElement(ElementName = "LightGradeDian1")]
        public int LightGradeDian1
        {
            get { return _lightGradeDian1; }
            set
            {
                _lightGradeDian1 = value;
                NotifyPropertyChanged("LightGradeDian1");
            }
        }
        /// <summary>
        /// 亮度模式Huan光源控制
        /// </summary>
        private int _lightGradeHuan1;
        /// <summary>
        /// Huan grade for mode 1, stored unchecked. Setting it does not affect the Huan channel or
        /// the Huan on/off flag.
        /// </summary>
        [XmlElement(ElementName = "LightGradeHuan1")]
        public int LightGradeHuan1
        {
            get { return _lightGradeHuan1; }
            set
            {
                _lightGradeHuan1 = value;
                NotifyPropertyChanged("LightGradeHuan1");
            }
        }
        /// <summary>
        /// 亮度模式UV光源控制
        /// </summary>
        private int _lightGradeUV1;
        /// <summary>
        /// UV grade for mode 1, the last member of the brightness-mode block.
        /// </summary>
        [XmlElement(ElementName = "LightGradeUV1")]
        public int LightGradeUV1
        {
            get { return _lightGradeUV1; }
            set
            {
                _lightGradeUV1 = value;
                NotifyPropertyChanged("LightGradeUV1");
            }
        }
        #endregion
        #endregion
        #region 2角度模式灯光设置
        /// <summary>
        /// 灯光模式是否开启
        /// </summary>
        private bool _isLightModeEnable2;
        /// <summary>
        /// Starts false on a new instance, unlike mode 1. Nothing in this class turns one mode off
        /// when another is turned on, so several modes can be enabled at the same time.
        /// </summary>
        [XmlElement(ElementName = "IsLightModeEnable2")]
        public bool IsLightModeEnable2
        {
            get { return _isLightModeEnable2; }
            set
            {
                _isLightModeEnable2 = value;
                NotifyPropertyChanged("IsLightModeEnable2");
            }
        }

        #region 2亮度是否开启
        private bool _isOpenBei2;
        /// <summary>
        /// As in mode 1, the blank line below the attribute leaves it attached to IsOpenBei2.
        /// </summary>
        [XmlElement(ElementName = "IsOpenBei2")]

        public bool IsOpenBei2
        {
            get { return _isOpenBei2; }
            set
            {
                _isOpenBei2 = value;
                NotifyPropertyChanged("IsOpenBei2");
            }
        }
        /// <summary>
        /// Mode 2 source flags mirror those of mode 1 but are stored in separate fields. Changing a
        /// source in one mode leaves the same source in every other mode unchanged.
        /// </summary>
        private bool _isOpenWaiBei2;
        [XmlElement(ElementName = "IsOpenWaiBei2")]
        public bool IsOpenWaiBei2
        {
            get { return _isOpenWaiBei2; }
            set
            {
                _isOpenWaiBei2 = value;
                NotifyPropertyChanged("IsOpenWaiBei2");
            }
        }
        private bool _isOpenDian2;
        [XmlElement(ElementName = "IsOpenDian2")]
        public bool IsOpenDian2
        {
            get { return _isOpenDian2; }
            set
            {
                _isOpenDian2 = value;
                NotifyPropertyChanged("IsOpenDian2");
            }
        }
        private bool _isOpenHuan2;
        [XmlElement(ElementName = "IsOpenHuan2")]
        public bool IsOpenHuan2
        {
            get { return _isOpenHuan2; }
            set
            {
                _isOpenHuan2 = value;
                NotifyPropertyChanged("IsOpenHuan2");
            }
        }
        /// <summary>
        /// UV flag for mode 2, an independent boolean that defaults to false.
        /// </summary>
        private bool _isOpenUV2;
        [XmlElement(ElementName = "IsOpenUV2")]
        public bool IsOpenUV2
        {
            get { return _isOpenUV2; }
            set
            {
                _isOpenUV2 = value;
                NotifyPropertyChanged("IsOpenUV2");
            }
        }
        #endregion

        #region 角度模式亮度通道频率
        /// <summary>
        /// 角度模式Bei光源通道频率
        /// </summary>
        private int _lightChannelBei2;
        /// <summary>
        /// Mode 2 channel setters repeat the mode 1 guard. A value is kept only when it is greater
        /// than 0, yet the change event fires in both cases.
        /// </summary>
        [XmlElement(ElementName = "LightChannelBei2")]
        public int LightChannelBei2
        {
            get { return _lightChannelBei2; }
            set
            {
                // For example, with the field at 0, assigning 0 raises the event with the field
                // still 0. Assigning 7 stores 7, and a later -3 leaves 7 in place.
                if (value > 0)
                {
                    _lightChannelBei2 = value;
                }
                NotifyPropertyChanged("LightChannelBei2");
            }
        }

        /// <summary>
        /// 角度模式WaiBei光源通道频率
        /// </summary>
        private int _lightChannelWaiBei2;
        [XmlElement(ElementName = "LightChannelWaiBei2")]
        public int LightChannelWaiBei2
        {
            get { return _lightChannelWaiBei2; }
            set
            {
                if (value > 0)
                {
                    _lightChannelWaiBei2 = value;
                }
                NotifyPropertyChanged("LightChannelWaiBei2");
            }
        }

        /// <summary>
        /// 角度模式Dian光源通道频率
        /// </summary>
        private int _lightChannelDian2;
        /// <summary>
        /// Dian channel for mode 2. The value is filtered the same way, and a rejected input cannot
        /// be told apart from an accepted one except by reading the property back.
        /// </summary>
        [XmlElement(ElementName = "LightChannelDian2")]
        public int LightChannelDian2
        {
            get { return _lightChannelDian2; }
            set
            {
                if (value > 0)
                {
                    _lightChannelDian2 = value;
                }
                NotifyPropertyChanged("LightChannelDian2");
            }
        }

        /// <summary>
        /// 角度模式Huan光源通道频率
        /// </summary>
        private int _lightChannelHuan2;
        [XmlElement(ElementName = "LightChannelHuan2")]
        public int LightChannelHuan2
        {
            get { return _lightChannelHuan2; }
            set
            {
                if (value > 0)
                {
                    _lightChannelHuan2 = value;
                }
                NotifyPropertyChanged("LightChannelHuan2");
            }
        }
        /// <summary>
        /// 角度模式UV光源通道频率
        /// </summary>
        private int _lightChannelUV2;
        /// <summary>
        /// UV channel for mode 2, with the positive-only guard and notification on every
        /// assignment.
        /// </summary>
        [XmlElement(ElementName = "LightChannelUV2")]
        public int LightChannelUV2
        {
            get { return _lightChannelUV2; }
            set
            {
                if (value > 0)
                {
                    _lightChannelUV2 = value;
                }
                NotifyPropertyChanged("LightChannelUV2");
            }
        }
        #endregion

        #region 角度模式亮度大小
        /// <summary>
        /// 角度模式 贝光源控制
        /// </summary>
        private int _lightGradeBei2;
        /// <summary>
        /// Mode 2 grades are stored unchecked like those of mode 1, so negative values survive a
        /// save and reload.
        /// </summary>
        [XmlElement(ElementName = "LightGradeBei2")]
        public int LightGradeBei2
        {
            get { return _lightGradeBei2; }
            set
            {
                _lightGradeBei2 = value;
                NotifyPropertyChanged("LightGradeBei2");
            }
        }

        /// <summary>
        /// 角度模式WaiBei光源控制
        /// </summary>
        private int _lightGradeWaiBei2;
        [XmlElement(ElementName = "LightGradeWaiBei2")]
        public int LightGradeWaiBei2
        {
            get { return _lightGradeWaiBei2; }
            set
            {
                _lightGradeWaiBei2 = value;
                NotifyPropertyChanged("LightGradeWaiBei2");
            }
        }

        /// <summary>
        /// 角度模式Dian光源控制
        /// </summary>
        private int _lightGradeDian2;
        /// <summary>
        /// Dian grade for mode 2. It is separate from LightGradeDian1, and editing one never
        /// changes the other.
        /// </summary>
        [XmlElement(ElementName = "LightGradeDian2")]
        public int LightGradeDian2
        {
            get { return _lightGradeDian2; }
            set
            {
                _lightGradeDian2 = value;
                NotifyPropertyChanged("LightGradeDian2");
            }
        }
        /// <summary>
        /// 角度模式Huan光源控制
        /// </summary>
        private int _lightGradeHuan2;
        [XmlElement(ElementName = "LightGradeHuan2")]
        public int LightGradeHuan2
        {
            get { return _lightGradeHuan2; }
            set
            {
                _lightGradeHuan2 = value;
                NotifyPropertyChanged("LightGradeHuan2");
            }
        }
        /// <summary>
        /// 角度模式UV光源控制
        /// </summary>
        private int _lightGradeUV2;
        /// <summary>
        /// UV grade for mode 2, which closes the angle-mode block.
        /// </summary>
        [XmlElement(ElementName = "LightGradeUV2")]
        public int LightGradeUV2
        {
            get { return _lightGradeUV2; }
            set
            {
                _lightGradeUV2 = value;
                NotifyPropertyChanged("LightGradeUV2");
            }
        }
        #endregion
        #endregion
        #region 3自动对焦模式灯光设置
        /// <summary>
        /// 灯光模式是否开启
        /// </summary>
        private bool _isLightModeEnable3;
        /// <summary>
        /// The autofocus mode enable flag starts false and has no link to AutoFouceLightModel
        /// further down. Setting one does not update the other.
        /// </summary>
        [XmlElement(ElementName = "IsLightModeEnable3")]
        public bool IsLightModeEnable3
        {
            get { return _isLightModeEnable3; }
            set
            {
                _isLightModeEnable3 = value;
                NotifyPropertyChanged("IsLightModeEnable3");
            }
        }

        #region 3亮度是否开启
        private bool _isOpenBei3;
        /// <summary>
        /// The blank line leaves the attribute attached to IsOpenBei3, as in the earlier modes.
        /// </summary>
        [XmlElement(ElementName = "IsOpenBei3")]

        public bool IsOpenBei3
        {
            get { return _isOpenBei3; }
            set
            {
                _isOpenBei3 = value;
                NotifyPropertyChanged("IsOpenBei3");
            }
        }
        private bool _isOpenWaiBei3;
        [XmlElement(ElementName = "IsOpenWaiBei3")]
        public bool IsOpenWaiBei3
        {
            get { return _isOpenWaiBei3; }
            set
            {
                _isOpenWaiBei3 = value;
                NotifyPropertyChanged("IsOpenWaiBei3");
            }
        }
        /// <summary>
        /// Dian flag for mode 3, stored as given and defaulting to false when the element is
        /// missing.
        /// </summary>
        private bool _isOpenDian3;
        [XmlElement(ElementName = "IsOpenDian3")]
        public bool IsOpenDian3
        {
            get { return _isOpenDian3; }
            set
            {
                _isOpenDian3 = value;
                NotifyPropertyChanged("IsOpenDian3");
            }
        }
        private bool _isOpenHuan3;
        [XmlElement(ElementName = "IsOpenHuan3")]
        public bool IsOpenHuan3
        {
            get { return _isOpenHuan3; }
            set
            {
                _isOpenHuan3 = value;
                NotifyPropertyChanged("IsOpenHuan3");
            }
        }
        private bool _isOpenUV3;
        [XmlElement(ElementName = "IsOpenUV3")]
        public bool IsOpenUV3
        {
            get { return _isOpenUV3; }
            set
            {
                _isOpenUV3 = value;
                NotifyPropertyChanged("IsOpenUV3");
            }
        }
        #endregion

        #region 自动对焦模式亮度通道频率
        /// <summary>
        /// 自动对焦模式Bei光源通道频率
        /// </summary>
        private int _lightChannelBei3;
        /// <summary>
        /// Mode 3 channels keep only values above 0. Zero or negative input still raises
        /// PropertyChanged, so listeners must read the property rather than assume the assigned
        /// value was kept.
        /// </summary>
        [XmlElement(ElementName = "LightChannelBei3")]
        public int LightChannelBei3
        {
            get { return _lightChannelBei3; }
            set
            {
                if (value > 0)
                {
                    _lightChannelBei3 = value;
                }
                NotifyPropertyChanged("LightChannelBei3");
            }
        }

        /// <summary>
        /// 自动对焦模式WaiBei光源通道频率
        /// </summary>
        private int _lightChannelWaiBei3;
        [XmlElement(ElementName = "LightChannelWaiBei3")]
        public int LightChannelWaiBei3
        {
            get { return _lightChannelWaiBei3; }
            set
            {
                if (value > 0)
                {
                    _lightChannelWaiBei3 = value;
                }
                NotifyPropertyChanged("LightChannelWaiBei3");
            }
        }

        /// <summary>
        /// 自动对焦模式Dian光源通道频率
        /// </summary>
        private int _lightChannelDian3;
        /// <summary>
        /// Dian channel for mode 3, with the same guard. A saved negative value loads back as the
        /// current field value instead of the number in the file.
        /// </summary>
        [XmlElement(ElementName = "LightChannelDian3")]
        public int LightChannelDian3
        {
            get { return _lightChannelDian3; }
            set
            {
                if (value > 0)
                {
                    _lightChannelDian3 = value;
                }
                NotifyPropertyChanged("LightChannelDian3");
            }
        }

        /// <summary>
        /// 自动对焦模式Huan光源通道频率
        /// </summary>
        private int _lightChannelHuan3;
        [XmlElement(ElementName = "LightChannelHuan3")]
        public int LightChannelHuan3
        {
            get { return _lightChannelHuan3; }
            set
            {
                if (value > 0)
                {
                    _lightChannelHuan3 = value;
                }
                NotifyPropertyChanged("LightChannelHuan3");
            }
        }
        /// <summary>
        /// 自动对焦模式UV光源通道频率
        /// </summary>
        private int _lightChannelUV3;
        /// <summary>
        /// UV channel for mode 3, filtered like every other channel setter.
        /// </summary>
        [XmlElement(ElementName = "LightChannelUV3")]
        public int LightChannelUV3
        {
            get { return _lightChannelUV3; }
            set
            {
                if (value > 0)
                {
                    _lightChannelUV3 = value;
                }
                NotifyPropertyChanged("LightChannelUV3");
            }
        }
        #endregion

        #region 自动对焦模式亮度大小
        /// <summary>
        /// 自动对焦模式 贝光源控制
        /// </summary>
        private int _lightGradeBei3;
        /// <summary>
        /// Mode 3 grades have no filter, so whatever int is assigned is stored and written back to
        /// the file on save.
        /// </summary>
        [XmlElement(ElementName = "LightGradeBei3")]
        public int LightGradeBei3
        {
            get { return _lightGradeBei3; }
            set
            {
                _lightGradeBei3 = value;
                NotifyPropertyChanged("LightGradeBei3");
            }
        }

        /// <summary>
        /// 自动对焦模式WaiBei光源控制
        /// </summary>
        private int _lightGradeWaiBei3;
        [XmlElement(ElementName = "LightGradeWaiBei3")]
        public int LightGradeWaiBei3
        {
            get { return _lightGradeWaiBei3; }
            set
            {
                _lightGradeWaiBei3 = value;
                NotifyPropertyChanged("LightGradeWaiBei3");
            }
        }

        /// <summary>
        /// 自动对焦模式Dian光源控制
        /// </summary>
        private int _lightGradeDian3;
        /// <summary>
        /// Dian grade for mode 3, stored unchecked and separate from the other modes' Dian grades.
        /// </summary>
        [XmlElement(ElementName = "LightGradeDian3")]
        public int LightGradeDian3
        {
            get { return _lightGradeDian3; }
            set
            {
                _lightGradeDian3 = value;
                NotifyPropertyChanged("LightGradeDian3");
            }
        }
        /// <summary>
        /// 自动对焦模式Huan光源控制
        /// </summary>
        private int _lightGradeHuan3;
        [XmlElement(ElementName = "LightGradeHuan3")]
        public int LightGradeHuan3
        {
            get { return _lightGradeHuan3; }
            set
            {
                _lightGradeHuan3 = value;
                NotifyPropertyChanged("LightGradeHuan3");
            }
        }
        /// <summary>
        /// 自动对焦模式UV光源控制
        /// </summary>
        private int _lightGradeUV3;
        /// <summary>
        /// UV grade for mode 3, the last member of the autofocus-mode block.
        /// </summary>
        [XmlElement(ElementName = "LightGradeUV3")]
        public int LightGradeUV3
        {
            get { return _lightGradeUV3; }
            set
            {
                _lightGradeUV3 = value;
                NotifyPropertyChanged("LightGradeUV3");
            }
        }
        #endregion
        #endregion
        #region 4粗定位模式灯光设置
        /// <summary>
        /// 灯光模式是否开启
        /// </summary>
        private bool _isLightModeEnable4;
        /// <summary>
        /// The coarse-positioning mode enable flag defaults to false and is stored without checking
        /// the other modes' flags.
        /// </summary>
        [XmlElement(ElementName = "IsLightModeEnable4")]
        public bool IsLightModeEnable4
        {
            get { return _isLightModeEnable4; }
            set
            {
                _isLightModeEnable4 = value;
                NotifyPropertyChanged("IsLightModeEnable4");
            }
        }

        #region 4亮度是否开启
        private bool _isOpenBei4;
        /// <summary>
        /// The attribute above the blank line still applies to IsOpenBei4.
        /// </summary>
        [XmlElement(ElementName = "IsOpenBei4")]

        public bool IsOpenBei4
        {
            get { return _isOpenBei4; }
            set
            {
                _isOpenBei4 = value;
                NotifyPropertyChanged("IsOpenBei4");
            }
        }
        private bool _isOpenWaiBei4;
        [XmlElement(ElementName = "IsOpenWaiBei4")]
        public bool IsOpenWaiBei4
        {
            get { return _isOpenWaiBei4; }
            set
            {
                _isOpenWaiBei4 = value;
                NotifyPropertyChanged("IsOpenWaiBei4");
            }
        }
        /// <summary>
        /// Dian flag for mode 4, an independent boolean with the same store-and-notify setter.
        /// </summary>
        private bool _isOpenDian4;
        [XmlElement(ElementName = "IsOpenDian4")]
        public bool IsOpenDian4
        {
            get { return _isOpenDian4; }
            set
            {
                _isOpenDian4 = value;
                NotifyPropertyChanged("IsOpenDian4");
            }
        }
        private bool _isOpenHuan4;
        [XmlElement(ElementName = "IsOpenHuan4")]
        public bool IsOpenHuan4
        {
            get { return _isOpenHuan4; }
            set
            {
                _isOpenHuan4 = value;
                NotifyPropertyChanged("IsOpenHuan4");
            }
        }
        private bool _isOpenUV4;
        [XmlElement(ElementName = "IsOpenUV4")]
        public bool IsOpenUV4
        {
            get { return _isOpenUV4; }
            set
            {
                _isOpenUV4 = value;
                NotifyPropertyChanged("IsOpenUV4");
            }
        }
        #endregion

        #region 粗定位模式亮度通道频率
        /// <summary>
        /// 粗定位模式Bei光源通道频率
        /// </summary>
        private int _lightChannelBei4;
        /// <summary>
        /// Mode 4 channels accept only positive values. Assigning 0 does not clear a channel that
        /// already holds a number.
        /// </summary>
        [XmlElement(ElementName = "LightChannelBei4")]
        public int LightChannelBei4
        {
            get { return _lightChannelBei4; }
            set
            {
                if (value > 0)
                {
                    _lightChannelBei4 = value;
                }
                NotifyPropertyChanged("LightChannelBei4");
            }
        }

        /// <summary>
        /// 粗定位模式WaiBei光源通道频率
        /// </summary>
        private int _lightChannelWaiBei4;
        [XmlElement(ElementName = "LightChannelWaiBei4")]
        public int LightChannelWaiBei4
        {
            get { return _lightChannelWaiBei4; }
            set
            {
                if (value > 0)
                {
                    _lightChannelWaiBei4 = value;
                }
                NotifyPropertyChanged("LightChannelWaiBei4");
            }
        }

        /// <summary>
        /// 粗定位模式Dian光源通道频率
        /// </summary>
        private int _lightChannelDian4;
        /// <summary>
        /// Dian channel for mode 4, with the same guard and an event on every assignment.
        /// </summary>
        [XmlElement(ElementName = "LightChannelDian4")]
        public int LightChannelDian4
        {
            get { return _lightChannelDian4; }
            set
            {
                if (value > 0)
                {
                    _lightChannelDian4 = value;
                }
                NotifyPropertyChanged("LightChannelDian4");
            }
        }

        /// <summary>
        /// 粗定位模式Huan光源通道频率
        /// </summary>
        private int _lightChannelHuan4;
        [XmlElement(ElementName = "LightChannelHuan4")]
        public int LightChannelHuan4
        {
            get { return _lightChannelHuan4; }
            set
            {
                if (value > 0)
                {
                    _lightChannelHuan4 = value;
                }
                NotifyPropertyChanged("LightChannelHuan4");
            }
        }
        /// <summary>
        /// 粗定位模式UV光源通道频率
        /// </summary>
        private int _lightChannelUV4;
        /// <summary>
        /// UV channel for mode 4, filtered like the rest.
        /// </summary>
        [XmlElement(ElementName = "LightChannelUV4")]
        public int LightChannelUV4
        {
            get { return _lightChannelUV4; }
            set
            {
                if (value > 0)
                {
                    _lightChannelUV4 = value;
                }
                NotifyPropertyChanged("LightChannelUV4");
            }
        }
        #endregion

        #region 粗定位模式亮度大小
        /// <summary>
        /// 粗定位模式 贝光源控制
        /// </summary>
        private int _lightGradeBei4;
        /// <summary>
        /// Mode 4 grades are stored as given, with no range check and no link to the matching
        /// channel values.
        /// </summary>
        [XmlElement(ElementName = "LightGradeBei4")]
        public int LightGradeBei4
        {
            get { return _lightGradeBei4; }
            set
            {
                _lightGradeBei4 = value;
                NotifyPropertyChanged("LightGradeBei4");
            }
        }

        /// <summary>
        /// 粗定位模式WaiBei光源控制
        /// </summary>
        private int _lightGradeWaiBei4;
        [XmlElement(ElementName = "LightGradeWaiBei4")]
        public int LightGradeWaiBei4
        {
            get { return _lightGradeWaiBei4; }
            set
            {
                _lightGradeWaiBei4 = value;
                NotifyPropertyChanged("LightGradeWaiBei4");
            }
        }

        /// <summary>
        /// 粗定位模式Dian光源控制
        /// </summary>
        private int _lightGradeDian4;
        /// <summary>
        /// Dian grade for mode 4, stored unchecked.
        /// </summary>
        [XmlElement(ElementName = "LightGradeDian4")]
        public int LightGradeDian4
        {
            get { return _lightGradeDian4; }
            set
            {
                _lightGradeDian4 = value;
                NotifyPropertyChanged("LightGradeDian4");
            }
        }
        /// <summary>
        /// 粗定位模式Huan光源控制
        /// </summary>
        private int _lightGradeHuan4;
        [XmlElement(ElementName = "LightGradeHuan4")]
        public int LightGradeHuan4
        {
            get { return _lightGradeHuan4; }
            set
            {
                _lightGradeHuan4 = value;
                NotifyPropertyChanged("LightGradeHuan4");
            }
        }
        /// <summary>
        /// 粗定位模式UV光源控制
        /// </summary>
        private int _lightGradeUV4;
        /// <summary>
        /// UV grade for mode 4, the last member of the coarse-positioning block.
        /// </summary>
        [XmlElement(ElementName = "LightGradeUV4")]
        public int LightGradeUV4
        {
            get { return _lightGradeUV4; }
            set
            {
                _lightGradeUV4 = value;
                NotifyPropertyChanged("LightGradeUV4");
            }
        }
        #endregion
        #endregion
        #region 5精定位模式灯光设置
        /// <summary>
        /// 灯光模式是否开启
        /// </summary>
        private bool _isLightModeEnable5;
        /// <summary>
        /// The fine-positioning mode enable flag defaults to false and, like the other modes, does
        /// not disable any other mode when set.
        /// </summary>
        [XmlElement(ElementName = "IsLightModeEnable5")]
        public bool IsLightModeEnable5
        {
            get { return _isLightModeEnable5; }
            set
            {
                _isLightModeEnable5 = value;
                NotifyPropertyChanged("IsLightModeEnable5");
            }
        }

        #region 5亮度是否开启
        private bool _isOpenBei5;
        /// <summary>
        /// The attribute above the blank line still applies to IsOpenBei5.
        /// </summary>
        [XmlElement(ElementName = "IsOpenBei5")]

        public bool IsOpenBei5
        {
            get { return _isOpenBei5; }
            set
            {
                _isOpenBei5 = value;
                NotifyPropertyChanged("IsOpenBei5");
            }
        }
        private bool _isOpenWaiBei5;
        [XmlElement(ElementName = "IsOpenWaiBei5")]
        public bool IsOpenWaiBei5
        {
            get { return _isOpenWaiBei5; }
            set
            {
                _isOpenWaiBei5 = value;
                NotifyPropertyChanged("IsOpenWaiBei5");
            }
        }
        /// <summary>
        /// Dian flag for mode 5, an independent boolean.
        /// </summary>
        private bool _isOpenDian5;
        [XmlElement(ElementName = "IsOpenDian5")]
        public bool IsOpenDian5
        {
            get { return _isOpenDian5; }
            set
            {
                _isOpenDian5 = value;
                NotifyPropertyChanged("IsOpenDian5");
            }
        }
        private bool _isOpenHuan5;
        [XmlElement(ElementName = "IsOpenHuan5")]
        public bool IsOpenHuan5
        {
            get { return _isOpenHuan5; }
            set
            {
                _isOpenHuan5 = value;
                NotifyPropertyChanged("IsOpenHuan5");
            }
        }
        private bool _isOpenUV5;
        [XmlElement(ElementName = "IsOpenUV5")]
        public bool IsOpenUV5
        {
            get { return _isOpenUV5; }
            set
            {
                _isOpenUV5 = value;
                NotifyPropertyChanged("IsOpenUV5");
            }
        }
        #endregion

        #region 精定位模式亮度通道频率
        /// <summary>
        /// 精定位模式Bei光源通道频率
        /// </summary>
        private int _lightChannelBei5;
        /// <summary>
        /// Mode 5 channels keep only values above 0 and raise the event whether or not the input
        /// was kept.
        /// </summary>
        [XmlElement(ElementName = "LightChannelBei5")]
        public int LightChannelBei5
        {
            get { return _lightChannelBei5; }
            set
            {
                if (value > 0)
                {
                    _lightChannelBei5 = value;
                }
                NotifyPropertyChanged("LightChannelBei5");
            }
        }

        /// <summary>
        /// 精定位模式WaiBei光源通道频率
        /// </summary>
        private int _lightChannelWaiBei5;
        [XmlElement(ElementName = "LightChannelWaiBei5")]
        public int LightChannelWaiBei5
        {
            get { return _lightChannelWaiBei5; }
            set
            {
                if (value > 0)
                {
                    _lightChannelWaiBei5 = value;
                }
                NotifyPropertyChanged("LightChannelWaiBei5");
            }
        }

        /// <summary>
        /// 精定位模式Dian光源通道频率
        /// </summary>
        private int _lightChannelDian5;
        /// <summary>
        /// Dian channel for mode 5. A 0 or negative value read from the file leaves the field at 0.
        /// </summary>
        [XmlElement(ElementName = "LightChannelDian5")]
        public int LightChannelDian5
        {
            get { return _lightChannelDian5; }
            set
            {
                if (value > 0)
                {
                    _lightChannelDian5 = value;
                }
                NotifyPropertyChanged("LightChannelDian5");
            }
        }

        /// <summary>
        /// 精定位模式Huan光源通道频率
        /// </summary>
        private int _lightChannelHuan5;
        [XmlElement(ElementName = "LightChannelHuan5")]
        public int LightChannelHuan5
        {
            get { return _lightChannelHuan5; }
            set
            {
                if (value > 0)
                {
                    _lightChannelHuan5 = value;
                }
                NotifyPropertyChanged("LightChannelHuan5");
            }
        }
        /// <summary>
        /// 精定位模式UV光源通道频率
        /// </summary>
        private int _lightChannelUV5;
        /// <summary>
        /// UV channel for mode 5, the last guarded setter in this class.
        /// </summary>
        [XmlElement(ElementName = "LightChannelUV5")]
        public int LightChannelUV5
        {
            get { return _lightChannelUV5; }
            set
            {
                if (value > 0)
                {
                    _lightChannelUV5 = value;
                }
                NotifyPropertyChanged("LightChannelUV5");
            }
        }
        #endregion

        #region 精定位模式亮度大小
        /// <summary>
        /// 精定位模式 贝光源控制
        /// </summary>
        private int _lightGradeBei5;
        /// <summary>
        /// Mode 5 grades are stored unchecked, like the grades of every other mode.
        /// </summary>
        [XmlElement(ElementName = "LightGradeBei5")]
        public int LightGradeBei5
        {
            get { return _lightGradeBei5; }
            set
            {
                _lightGradeBei5 = value;
                NotifyPropertyChanged("LightGradeBei5");
            }
        }

        /// <summary>
        /// 精定位模式WaiBei光源控制
        /// </summary>
        private int _lightGradeWaiBei5;
        [XmlElement(ElementName = "LightGradeWaiBei5")]
        public int LightGradeWaiBei5
        {
            get { return _lightGradeWaiBei5; }
            set
            {
                _lightGradeWaiBei5 = value;
                NotifyPropertyChanged("LightGradeWaiBei5");
            }
        }

        /// <summary>
        /// 精定位模式Dian光源控制
        /// </summary>
        private int _lightGradeDian5;
        /// <summary>
        /// Dian grade for mode 5, separate from the Dian grades of modes 1 to 4.
        /// </summary>
        [XmlElement(ElementName = "LightGradeDian5")]
        public int LightGradeDian5
        {
            get { return _lightGradeDian5; }
            set
            {
                _lightGradeDian5 = value;
                NotifyPropertyChanged("LightGradeDian5");
            }
        }
        /// <summary>
        /// 精定位模式Huan光源控制
        /// </summary>
        private int _lightGradeHuan5;
        [XmlElement(ElementName = "LightGradeHuan5")]
        public int LightGradeHuan5
        {
            get { return _lightGradeHuan5; }
            set
            {
                _lightGradeHuan5 = value;
                NotifyPropertyChanged("LightGradeHuan5");
            }
        }
        /// <summary>
        /// 精定位模式UV光源控制
        /// </summary>
        private int _lightGradeUV5;
        /// <summary>
        /// UV grade for mode 5, which ends the five repeated lighting blocks.
        /// </summary>
        [XmlElement(ElementName = "LightGradeUV5")]
        public int LightGradeUV5
        {
            get { return _lightGradeUV5; }
            set
            {
                _lightGradeUV5 = value;
                NotifyPropertyChanged("LightGradeUV5");
            }
        }
        #endregion
        #endregion

        private string _dalvarixName;

        /// <summary>
        /// Null until it is assigned. XmlSerializer writes no element for a null string, so a name
        /// that was never set is absent from the file and loads back as null, not as an empty
        /// string. The same holds for every string property below.
        /// </summary>
        [XmlElement(ElementName = "DalvarixName")]
        public string DalvarixName
        {
            get
            {
                return _dalvarixName;
            }

            set
            {
                _dalvarixName = value;
                NotifyPropertyChanged("DalvarixName");
            }
        }

        private int _aiId;
        /// <summary>
        /// A plain int with no validation. The element text must parse as an integer, or
        /// Deserialize fails for the whole file.
        /// </summary>
        [XmlElement(ElementName = "AiId")]
        public int AiId
        {
            get
            {
                return _aiId;
            }

            set
            {
                _aiId = value;
                NotifyPropertyChanged("AiId");
            }
        }

        private string _ngTypeTemplate;
        /// <summary>
        /// Kept alongside NgTypeTemplateID, but the two setters are independent. Changing the name
        /// leaves the Guid as it was, and the reverse is also true, so callers that change one must
        /// set the other themselves.
        /// </summary>
        [XmlElement(ElementName = "NgTypeTemplate")]
        public string NgTypeTemplate
        {
            get
            {
                return _ngTypeTemplate;
            }

            set
            {
                _ngTypeTemplate = value;
                NotifyPropertyChanged("NgTypeTemplate");
            }
        }
        private Guid _ngTypeTemplateID;
        /// <summary>
        /// Guid.Empty until assigned. Like MatrialUID, it must hold valid Guid text in the file, or
        /// loading fails.
        /// </summary>
        [XmlElement(ElementName = "NgTypeTemplateID")]
        public Guid NgTypeTemplateID
        {
            get
            {
                return _ngTypeTemplateID;
            }

            set
            {
                _ngTypeTemplateID = value;
                NotifyPropertyChanged("NgTypeTemplateID");
            }
        }

        private int _radius;
        /// <summary>
        /// Stored unchanged, including zero and negative values. Nothing in this class relates it
        /// to any image or lighting setting.
        /// </summary>
        [XmlElement(ElementName = "Radius")]
        public int Radius
        {
            get
            {
                return _radius;
            }

            set
            {
                _radius = value;
                NotifyPropertyChanged("Radius");
            }
        }



        private bool _isSaveBigImage;

        /// <summary>
        /// The image-saving flags below are separate booleans. No setter reads or changes another
        /// flag, so for example IsSaveSinglePicOK and IsSaveSinglePicNG can both be true or both be
        /// false.
        /// </summary>
        [XmlElement(ElementName = "IsSaveBigImage")]
        /// <summary>
        /// 是否保存图像
        /// </summary>
        public bool IsSaveBigImage
        {
            get
            {
                return _isSaveBigImage;
            }

            set
            {
                _isSaveBigImage = value;
                NotifyPropertyChanged("IsSaveBigImage");
            }
        }

        /// <summary>
        /// 是否含有点位置文件
        /// </summary>
        private bool _isHavePointCsv;
        /// <summary>
        /// A flag only. It holds no file path, and setting it does not check that any point file
        /// exists.
        /// </summary>
        [XmlElement(ElementName = "IsHavePointCsv")]
        public bool IsHavePointCsv
        {
            get
            {
                return _isHavePointCsv;
            }

            set
            {
                _isHavePointCsv = value;
                NotifyPropertyChanged("IsHavePointCsv");
            }
        }


        /// <summary>
        /// 是否保存单个Die图像
        /// </summary>
        private bool _isIsSaveSingleImage;
        /// <summary>
        /// The backing field is named _isIsSaveSingleImage, while the property, element and event
        /// name are all IsSaveSingleImage. Only the property name and the ElementName matter to the
        /// file and to listeners.
        /// </summary>
        [XmlElement(ElementName = "IsSaveSingleImage")]        
        public bool IsSaveSingleImage
        {
            get
            {
                return _isIsSaveSingleImage;
            }

            set
            {
                _isIsSaveSingleImage = value;
                NotifyPropertyChanged("IsSaveSingleImage");
            }
        }


        /// <summary>
        /// Stored with no dependency on any directory property. Turning it on does not require
        /// ImageDir or another path to be set.
        /// </summary>
        private bool _isSaveExternalImage;
        [XmlElement(ElementName = "IsSaveExternalImage")]
        public bool IsSaveExternalImage
        {
            get
            {
                return _isSaveExternalImage;
            }

            set
            {
                _isSaveExternalImage = value;
                NotifyPropertyChanged("IsSaveExternalImage");
            }
        }


        /// <summary>
        /// Preview-image flag, an independent boolean defaulting to false.
        /// </summary>
        private bool _isSavePreviewImage;
        [XmlElement(ElementName = "IsSavePreviewImage")]
        public bool IsSavePreviewImage
        {
            get
            {
                return _isSavePreviewImage;
            }

            set
            {
                _isSavePreviewImage = value;
                NotifyPropertyChanged("IsSavePreviewImage");
            }
        }
        

        /// <summary>
        /// 保存OK的单张小图
        /// </summary>
        private bool _isSaveSinglePicOK;
        /// <summary>
        /// Stored independently of IsSaveSingleImage. Turning this on does not switch that flag on.
        /// </summary>
        [XmlElement(ElementName = "IsSaveSinglePicOK")]
        public bool IsSaveSinglePicOK
        {
            get
            {
                return _isSaveSinglePicOK;
            }

            set
            {
                _isSaveSinglePicOK = value;
                NotifyPropertyChanged("IsSaveSinglePicOK");
            }
        }

        /// <summary>
        /// 保存NG的单张小图
        /// </summary>
        private bool _isSaveSinglePicNG;
        /// <summary>
        /// Stored independently of IsSaveSinglePicOK, so OK and NG saving can be set in any
        /// combination.
        /// </summary>
        [XmlElement(ElementName = "IsSaveSinglePicNG")]
        public bool IsSaveSinglePicNG
        {
            get
            {
                return _isSaveSinglePicNG;
            }

            set
            {
                _isSaveSinglePicNG = value;
                NotifyPropertyChanged("IsSaveSinglePicNG");
            }
        }




        private string _imageDir;

        /// <summary>
        /// Directory strings are stored exactly as assigned, with no trimming, existence check or
        /// separator handling. A relative or absolute path stays as typed.
        /// </summary>
        [XmlElement(ElementName = "ImageDir")]
        public string ImageDir
        {
            get
            {
                return _imageDir;
            }

            set
            {
                _imageDir = value;
                NotifyPropertyChanged("ImageDir");
            }
        }
        private string _smallPicDir;

        /// <summary>
        /// Small-picture directory, a separate string. A null value is left out of the saved file.
        /// </summary>
        [XmlElement(ElementName = "SmallPicDir")]
        public string SmallPicDir
        {
            get
            {
                return _smallPicDir;
            }

            set
            {
                _smallPicDir = value;
                NotifyPropertyChanged("SmallPicDir");
            }
        }
        private string _singleImageDir;

        /// <summary>
        /// Single-image directory, stored as given. It is not derived from ImageDir, so the two can
        /// point anywhere.
        /// </summary>
        [XmlElement(ElementName = "SingleImageDir")]
        public string SingleImageDir
        {
            get
            {
                return _singleImageDir;
            }

            set
            {
                _singleImageDir = value;
                NotifyPropertyChanged("SingleImageDir");
            }
        }



      



        /// <summary>
        /// AI有问题图片保存相对路径
        /// </summary>
        private string aINgPath;
        /// <summary>
        /// The backing field aINgPath has no underscore, unlike most fields here. Nothing in this
        /// class joins it to ImageDir or any other base directory.
        /// </summary>
        [XmlElement(ElementName = "AINgPath")]
        public string AINgPath
        {
            get
            {
                return aINgPath;
            }

            set
            {
                aINgPath = value;
                NotifyPropertyChanged("AINgPath");
            }
        }


        private int _angleLightModel;

        /// <summary>
        /// An int with no range check. This class does not tie its value to any of the five
        /// lighting mode blocks, so setting it does not select or enable a mode.
        /// </summary>
        [XmlElement(ElementName = "AngleLightModel")]
        /// <summary>
        /// 点检时角度相关模式
        /// </summary>
        public int AngleLightModel
        {
            get
            {
                return _angleLightModel;
            }

            set
            {
                _angleLightModel = value;
                NotifyPropertyChanged("AngleLightModel");
            }
        }

        private int _autofouceLightModel;

        /// <summary>
        /// The property, element and field all keep the spelling Fouce. Like AngleLightModel, it is
        /// an unchecked int.
        /// </summary>
        [XmlElement(ElementName = "AutoFouceLightModel")]
        /// <summary>
        /// 点检时自动对焦相关模式
        /// </summary>
        public int AutoFouceLightModel
        {
            get
            {
                return _autofouceLightModel;
            }

            set
            {
                _autofouceLightModel = value;
                NotifyPropertyChanged("AutoFouceLightModel");
            }
        }

        private string _lotNumber;
        /// <summary>
        /// Null until set. XmlSerializer writes this string as element text, escaping characters
        /// such as &amp; and &lt;, and restores them on load.
        /// </summary>
        [XmlElement(ElementName = "LotNumber")]
        public string LotNumber
        {
            get
            {
                return _lotNumber;
            }

            set
            {
                _lotNumber = value;
                NotifyPropertyChanged("LotNumber");
            }
        }

        private bool _isUseLotNumber;
        /// <summary>
        /// Set independently of LotNumber. Turning the flag on does not require a lot number, which
        /// may still be null.
        /// </summary>
        [XmlElement(ElementName = "IsUseLotNumber")]
        public bool IsUseLotNumber
        {
            get
            {
                return _isUseLotNumber;
            }
            set
            {
                _isUseLotNumber = value;
                NotifyPropertyChanged("IsUseLotNumber");
            }
        }
        

        /// <summary>
        /// 保存CSV文件的路径
        /// </summary>
        private string _csvDir;


        /// <summary>
        /// CSV output directory, stored as given and left out of the file while it is null.
        /// </summary>
        [XmlElement(ElementName = "CsvDir")]
        public string CsvDir
        {
            get
            {
                return _csvDir;
            }

            set
            {
                _csvDir = value;
                NotifyPropertyChanged("CsvDir");
            }
        }



        private string _reportCsvDir;

        /// <summary>
        /// One of four report paths: CSV and XLS, each in an all-results and an NG version. Each is
        /// its own element, so filling one leaves the others null.
        /// </summary>
        [XmlElement(ElementName = "ReportCsvDir")]
        /// <summary>
        /// 生成报告的CSV路径
        /// </summary>
        public string ReportCsvDir
        {
            get
            {
                return _reportCsvDir;
            }

            set
            {
                _reportCsvDir = value;
                NotifyPropertyChanged("ReportCsvDir");
            }
        }

        /// <summary>
        /// 生成报告（NG的）的CSV路径
        /// </summary>
        private string _reportNGCsvDir;

        /// <summary>
        /// NG variant of the CSV report path. It is separate from ReportCsvDir and may point to the
        /// same folder or a different one.
        /// </summary>
        [XmlElement(ElementName = "ReportNGCsvDir")]
        public string ReportNGCsvDir
        {
            get
            {
                return _reportNGCsvDir;
            }

            set
            {
                _reportNGCsvDir = value;
                NotifyPropertyChanged("ReportNGCsvDir");
            }
        }


        /// <summary>
        /// 生成报告的XLS路径
        /// </summary>
        private string _reportXlsDir;

        /// <summary>
        /// XLS report path, stored unchecked like the CSV paths.
        /// </summary>
        [XmlElement(ElementName = "ReportXlsDir")]
        public string ReportXlsDir
        {
            get
            {
                return _reportXlsDir;
            }

            set
            {
                _reportXlsDir = value;
                NotifyPropertyChanged("ReportXlsDir");
            }
        }
        /// <summary>
        /// 生成报告（NG的）的XLS路径
        /// </summary>
        private string _reportNGXlsDir;

        /// <summary>
        /// NG variant of the XLS report path, with the last of the four report directory setters.
        /// </summary>
        [XmlElement(ElementName = "ReportNGXlsDir")]
        public string ReportNGXlsDir
        {
            get
            {
                return _reportNGXlsDir;
            }

            set
            {
                _reportNGXlsDir = value;
                NotifyPropertyChanged("ReportNGXlsDir");
            }
        }
        /// <summary>
        /// 检测时生成结果图像的路径
        /// </summary>
        private string _resImageDir;
        /// <summary>
        /// Result-image directory, set independently of ImageDir and SingleImageDir.
        /// </summary>
        [XmlElement(ElementName = "ResImageDir")]
        public string ResImageDir
        {
            get
            {
                return _resImageDir;
            }

            set
            {
                _resImageDir = value;
                NotifyPropertyChanged("ResImageDir");
            }
        }

        /// <summary>
        /// 检测时NG生成结果图像的路径
        /// </summary>
        private string _resImageNGDir;
        /// <summary>
        /// NG result-image directory. Nothing here falls back to ResImageDir when it is null.
        /// </summary>
        [XmlElement(ElementName = "ResImageNGDir")]
        public string ResImageNGDir
        {
            get
            {
                return _resImageNGDir;
            }

            set
            {
                _resImageNGDir = value;
                NotifyPropertyChanged("ResImageNGDir");
            }
        }
        /// <summary>
        /// 检测时AI调用时图像的路径
        /// </summary>
        private string _aIResDir;
        /// <summary>
        /// Directory string for AI-related images. It is not checked against IsUseAI or AINgPath.
        /// </summary>
        [XmlElement(ElementName = "AIResDir")]
        public string AIResDir
        {
            get
            {
                return _aIResDir;
            }

            set
            {
                _aIResDir = value;
                NotifyPropertyChanged("AIResDir");
            }
        }

        /// <summary>
        /// 是否使用AI
        /// </summary>
        private bool isUseAI;

        /// <summary>
        /// Set independently of AINgPath, AIResDir and IsSaveAIPoint. Enabling it does not check
        /// that those are set.
        /// </summary>
        [XmlElement(ElementName = "IsUseAI")]
        public bool IsUseAI
        {
            get { return isUseAI; }
            set
            {
                isUseAI = value;
                NotifyPropertyChanged("IsUseAI");
            }
        }

        #region 有些参数，在文件服务中，那边用不上，但为了方便兼容，麻烦用上
        private int _alarmStopCount;
        /// <summary>
        /// An unchecked int. Zero and negative values are stored and saved as they are.
        /// </summary>
        [XmlElement(ElementName = "AlarmStopCount")]
        public int AlarmStopCount
        {
            get
            {
                return _alarmStopCount;
            }

            set
            {
                _alarmStopCount = value;
                NotifyPropertyChanged("AlarmStopCount");
            }
        }

        private bool _isSaveAIPoint;

        /// <summary>
        /// AI-point saving flag, stored as given and defaulting to false when the element is
        /// absent.
        /// </summary>
        [XmlElement(ElementName = "IsSaveAIPoint")]
        public bool IsSaveAIPoint
        {
            get
            {
                return _isSaveAIPoint;
            }

            set
            {
                _isSaveAIPoint = value;
                NotifyPropertyChanged("IsSaveAIPoint");
            }
        }


        private int _pointGrade;
        /// <summary>
        /// A plain int with no range check and no link to the lighting grades above.
        /// </summary>
        [XmlElement(ElementName = "PointGrade")]
        public int PointGrade
        {
            get
            {
                return _pointGrade;
            }

            set
            {
                _pointGrade = value;
                NotifyPropertyChanged("PointGrade");
            }
        }

        /// <summary>
        /// ok率
        /// </summary>
        private double _okRate1;
        /// <summary>
        /// A double, so like Gain it is written in culture-invariant form and may hold a fraction
        /// such as 0.95.
        /// </summary>
        [XmlElement(ElementName = "OKRate1")]
        public double OKRate1
        {
            get
            {
                return _okRate1;
            }

            set
            {
                _okRate1 = value;
                NotifyPropertyChanged("OKRate1");
            }
        }
        /// <summary>
        /// 排序功能中 除5取余 带色差的单列 为Ok单列。
        /// 
        /// 这里用100示例。
        /// 排序功能就能识别出 x*100+2 的料号，都是带色差的。
        /// ok率 21 >2 则被判断为ok料号，。
        /// ok率 0.2，<2 则被判断为不合格料号。
        /// </summary>
        private int _okRate2;
        /// <summary>
        /// An int, unlike OKRate1, so its element must hold a whole number such as 21.
        /// XmlSerializer cannot read fractional text into an int element.
        /// </summary>
        [XmlElement(ElementName = "OKRate2")]
        public int OKRate2
        {
            get
            {
                return _okRate2;
            }

            set
            {
                _okRate2 = value;
                NotifyPropertyChanged("OKRate2");
            }
        }
        #endregion
    }

}
