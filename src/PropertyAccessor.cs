/*
 * Holds what a string-based property access works from: the target Type, the PropertyPath text
 * with its elements in PropertyPathList, and reflection data in readonly fields (a
 * PropertyDescriptor array, a PropertyInfo and a flag), which can be assigned only during
 * construction. Type and PropertyPath have private setters, so only the class itself changes them.
 */
namespace com.mivenia.framework.common
{
    using System;
    using System.ComponentModel;
    using System.Reflection;

    using logging;

    /// <summary>
    /// Allows access to object properties using simple string properties.
    /// </summary>
    public sealed class PropertyAccessor
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(PropertyAccessor));

        private readonly bool usePropertyNamesNotDescriptors;
        
        private readonly PropertyDescriptor[] propDescriptors;
        
        private readonly PropertyInfo propInfo;

        private Type type;

        private string propertyPath;

        private string[] propertyPathList;

        public Type Type
        {
            get { return this.type; }
            private set { this.type = value; }
        }

        public string PropertyPath
        {
            get { return this.propertyPath; }
            private set { this.propertyPath = value; }
        }

        private string[] PropertyPathList
        {
            get { return this.propertyPathList; }
            set { this.propertyPathList = value; }
        }

        /// <summary>
        /// Returns the number of elements in the property path
        /// </summary>
        private int PropertyCount
        {
            // Reads the length of whatever array PropertyPathList holds at the time, so
            // PropertyPathList must have been assigned before this is read.
            get { return PropertyPathList.Length; }
        }
    }
}
