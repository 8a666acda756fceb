/*
 * One entry of a form's resources as a property of its CResHolder: the key is the descriptor's
 * name, and setting the value marks the holder dirty.
 */
using System;
using System.ComponentModel;

namespace ResNET
{
	public class CResourceDescriptor : PropertyDescriptor
	{
		private CResHolder m_owner;
		private object m_value;
		private Type m_type;

		/// <summary>
		/// The descriptor's type follows the value, and a null value gives typeof(object).
		/// </summary>
		public CResourceDescriptor(CResHolder owner, string name, object value) : base(name, null)
		{
			m_owner = owner;
			m_value = value;
			m_type = value != null ? value.GetType() : typeof(object);
		}

		/// <summary>
		/// This constructor is for a key known only by its type; the value stays null until
		/// SetValue.
		/// </summary>
		public CResourceDescriptor(CResHolder owner, string name, Type type) : base(name, null)
		{
			m_owner = owner;
			m_type = type;
		}

		public string ResourceName
		{
			get { return Name; }
		}

		public object ResourceValue
		{
			get { return m_value; }
		}

		public override Type ComponentType
		{
			get { return typeof(CResHolder); }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public override Type PropertyType
		{
			get { return m_type; }
		}

		/// <summary>
		/// Values can't be reset, and ResetValue does nothing.
		/// </summary>
		public override bool CanResetValue(object component)
		{
			return false;
		}

		public override object GetValue(object component)
		{
			return m_value;
		}

		public override void ResetValue(object component)
		{
		}

		/// <summary>
		/// The component argument is ignored, since the value lives in this descriptor. The owning
		/// holder is marked dirty on every set, even when the value is unchanged.
		/// </summary>
		public override void SetValue(object component, object value)
		{
			m_value = value;
			m_owner.m_dirty = true;
		}

		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}
	}
}
