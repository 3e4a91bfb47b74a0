/*
 * Three message kinds, DUPLICATE_BEGIN, DUPLICATE_COUNT and DUPLICATE_END, are implicitly numbered
 * 0, 1 and 2.
 */
using UnityEngine;

enum SCHOOL_MESSAGE_TYPE 
{
	DUPLICATE_BEGIN,
	DUPLICATE_COUNT,
	DUPLICATE_END,
}
