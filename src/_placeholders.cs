// TEMPORARY: empty declarations so the compiler reaches method bodies. Each owner deletes its line when writing the real class.
