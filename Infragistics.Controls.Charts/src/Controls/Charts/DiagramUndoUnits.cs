/*
 * Three undo units record a dependency property change, a named property change and a collection
 * change. Each passes its data to the matching base unit and keeps the owning XamDiagram. Each
 * overrides Target to return that diagram, whatever object or collection the recorded change
 * touched.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using Infragistics;
using Infragistics.Collections;
using Infragistics.Undo;


namespace Infragistics.Controls.Charts
{
	internal class DiagramDependencyPropertyChangeUndoUnit : DependencyPropertyChangeUndoUnit
	{
		private XamDiagram _diagram;

		public DiagramDependencyPropertyChangeUndoUnit(XamDiagram diagram, DependencyObject obj, DependencyPropertyChangedEventArgs args)
			: base(obj, args.OldValue, args.NewValue, args.Property, null, null)
		{
			this._diagram = diagram;
		}

		public override object Target
		{
			get
			{
				return this._diagram;
			}
		}
	}

	internal class DiagramPropertyChangeUndoUnit<TOwner, TProperty> : PropertyChangeUndoUnit<TOwner, TProperty>
		where TOwner : class
	{
		private XamDiagram _diagram;

		/// <summary>
		/// The accessor handed to the base unit is resolved from propertyName through
		/// GetSetHelper.Get for TOwner and TProperty.
		/// </summary>
		public DiagramPropertyChangeUndoUnit(XamDiagram diagram, TOwner obj, string propertyName, TProperty oldValue, TProperty newValue)
			: base(obj, oldValue, newValue, GetSetHelper.Get<TOwner, TProperty>(propertyName), null, null)
		{
			this._diagram = diagram;
		}

		public override object Target
		{
			get
			{
				return this._diagram;
			}
		}
	}

	internal class DiagramCollectionChangedUndoUnit<T> : CollectionChangeUndoUnit<T>
	{
		private XamDiagram _diagram;

		public DiagramCollectionChangedUndoUnit(XamDiagram diagram, ICollection<T> collection, NotifyCollectionChangedEventArgs changedArgs)
			: base(collection, changedArgs, null)
		{
			this._diagram = diagram;
		}

		/// <summary>
		/// This overload builds the unit directly from an action, its items and an index, rather
		/// than from collection-changed event args.
		/// </summary>
		public DiagramCollectionChangedUndoUnit(XamDiagram diagram, ICollection<T> collection, NotifyCollectionChangedAction action, T[] items, int index)
			: base(collection, action, items, index, null)
		{
			this._diagram = diagram;
		}

		public override object Target
		{
			get
			{
				return this._diagram;
			}
		}
	}
}
