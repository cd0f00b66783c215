namespace WirelessOnePortable.Annotations
{
    using System;

    /// <summary>
    ///     Indicates that the marked method is an implementation of <see cref="INotifyPropertyChanged" /> interface and it
    ///     raises the <see cref="INotifyPropertyChanged.PropertyChanged" /> event for property with the specified name. May
    ///     be used as target for RaisePropertyChanged calling convention.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        /// <summary>
        /// Carries no data; only its presence on a method matters.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute()
        {
        }
    }
}
